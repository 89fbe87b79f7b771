/*
 * A binary tree node carrying a value, a name, a depth and a list of skill ids. Assigning LeftTree
 * or RightTree also points the child's parent back at this node. SetTreeLayer then walks down from
 * a node, numbering each layer from its parent's, so the links must be in place before it runs.
 */
using System;
using System.Collections.Generic;
namespace com.rg.VeldeTor
{
    public class UtilTree<T> where T : new()
    {
        // 存储的数据  
        private T data;
        // 左右孩子引用  
        private UtilTree<T> left;
        private UtilTree<T> right;
        // 父亲节点  
        public UtilTree<T> parent;

        public string name = string.Empty;
        /// <summary>
        /// 从1起始
        /// </summary>
        public int layer = 1;

        //技能树新技能下发组
        private List<int> mNewSkillList = new List<int>();
        //进入该点特效
        private string mEffectNameWhenEnter = string.Empty;


        public string effectNameWhenEnter
        {
            get { return mEffectNameWhenEnter; }
            set { mEffectNameWhenEnter = value; }
        }
        // 构造函数  
        public UtilTree(T _nodeValue)
        {
            data = _nodeValue;
        }
        // 属性  
        public T NodeData
        {
            get { return data; }
            set { data = value; }
        }
        public UtilTree<T> LeftTree
        {
            get { return left; }
            set
            {
                // Only the new child's parent is set; a child that is replaced keeps its old
                // parent reference.
                left = value;
                if (left != null) left.parent = this;
            }
        }
        public UtilTree<T> RightTree
        {
            get { return right; }
            set
            {
                right = value;
                if (right != null) right.parent = this;
            }
        }

        /// <summary>
        /// 自动生成binaryTree tree层数
        /// </summary>
        public static void SetTreeLayer(UtilTree<T> _node)
        {
            // Numbering is top-down: a root gets 1, its children 2 and grandchildren 3; called on
            // a subtree, it starts from that node's parent's current layer.
            if (_node == null) {
                return;
            }
            if (_node.parent != null) {
                _node.layer = _node.parent.layer + 1;
            } else {
                _node.layer = 1;
            }

            SetTreeLayer(_node.left);
            SetTreeLayer(_node.right);
        }

        //--------------------logic function--------------

        /// <summary>
        /// 添加技能下发组新技能
        /// </summary>
        public void AddNewSkill(int _newId) {
            // Duplicate ids are ignored, so each id appears once, in first-added order.
            if (!mNewSkillList.Contains(_newId)) {
                mNewSkillList.Add(_newId);
            }
        }

        /// <summary>
        /// 获得技能下发组新技能
        /// </summary>
        public int[] GetNewSkills() {
            // ToArray returns a new array, so callers changing it don't alter the stored list.
            return mNewSkillList.ToArray();
        }

    }
}
