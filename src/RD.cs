/*
 * Builds client data objects (RD subclasses) from network payloads (DNet subclasses). RD.Create<T>
 * constructs a T and calls its CombineNet with the payload, which each subclass casts to its own
 * DNet type; RDAllTask does this for three RDTask objects. RDBag copies the payload's entries into
 * a static bagList shared by every RDBag, and its static methods read and update counts in that
 * list by item id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.rg.VeldeTor
{
	[Serializable]
	public abstract class RD
	{
		public abstract void CombineNet (DNet _obj);

		/// <summary>
		/// A null payload still returns a new T; RDAllTask and RDBag then leave their fields as
		/// they were.
		/// </summary>
		public static T Create<T>(DNet _data) where T : RD, new()
		{
			T _rd = new T ();

			_rd.CombineNet (_data);

			return _rd;
		}

		public static void InitAllDB ()
		{
			RDPetMoney.InitAll();
			RDTask.InitAll();
		}

		public T Clone<T>() where T : RD
		{
			T _rd = (T)UtilG.Clone (this);

			return _rd;
		}
	}

	public abstract class DNet
	{

	}
	#region ==Task==
	public class RDAllTask : RD
	{
		public RDTask daily;
		public RDTask challenge;
		public RDTask honor;

		public RDAllTask ()
		{
		}

		public override void CombineNet (DNet _data)
		{
			if (_data == null)
			{
				return;
			}

			// Casts without a type check, so a DNet of another type throws InvalidCastException.
			var _netData = (DNetAllTask)_data;

			daily = RD.Create<RDTask> (_netData.daily);
			challenge = RD.Create<RDTask> (_netData.challenge);
			honor = RD.Create<RDTask>(_netData.honor);
		}
	}

	public class DNetAllTask : DNet
	{
		public DNetTask daily;
		public DNetTask challenge;
		public DNetTask honor;
	}
	#endregion

    #region ==Bag==
    public class RDBag : RD
    {
        public RDBag()
        {
        }

        /// <summary>
        /// Static, so every RDBag and every caller of the static methods share one list.
        /// </summary>
        public static List<Ts> bagList = new List<Ts>();

        public override void CombineNet(DNet _data)
        {
            if (_data == null)
            {
                return;
            }

            var _netData = (DNetBag)_data;
            // A null ts keeps the existing list, while an empty one clears it.
            if (_netData.ts == null) { return; }
            bagList.Clear();
            foreach (var _ts in _netData.ts)
            {
                // Adds the payload's own Ts objects, so later count changes through SetBagDate
                // also show in the payload.
                bagList.Add(_ts);
            }
        }

        /// <summary>
        /// Returns the RDItem from RDItem.GetById with count set from the first matching entry, or
        /// 0 when the id is absent: with an entry {id 7, num 3}, id 7 gives count 3 and id 8 gives
        /// 0.
        /// </summary>
        public static RDItem GetBagItem(int _id)
        {
            RDItem _item = null;
            if (bagList == null || bagList.Count == 0)
            {
                if (bagList == null)
                {
                    bagList = new List<Ts>();
                }
                _item = RDItem.GetById(_id);
                _item.count = 0;
                return _item;
            }
            for (int _i = 0, _iMax = bagList.Count; _i < _iMax; _i++)
            {
                
				if (bagList[_i].id == _id)
                {
                    _item = RDItem.GetById(bagList[_i].id);
                    _item.count = bagList[_i].num;
                    break;
                }
            }
            if (_item == null)
            {
                _item = RDItem.GetById(_id);
                _item.count = 0;
            }
            return _item;
        }

        /// <summary>
        /// With _bool true, adds _item.count to the matching entry or appends a new one. With
        /// false, subtracts it and clamps at 0, so num 3 minus 5 leaves 0. Removing an absent id
        /// does nothing, and zeroed entries stay in the list.
        /// </summary>
        public static void SetBagDate(RDItem _item, bool _bool = true)
        {
            if (_bool)
            {
                bool _isBaginHave = true;
                for (int _i = 0; _i < bagList.Count; _i++)
                {
                    if (_item.id == bagList[_i].id)
                    {
                        bagList[_i].num += _item.count;
                        _isBaginHave = false;
                        break;
                    }
                }
                if (_isBaginHave)
                {
                    Ts _ts = new Ts();
                    _ts.id = _item.id;
                    _ts.num = _item.count;
                    bagList.Add(_ts);
                }
            }
            else
            {
                for (int _i = 0; _i < bagList.Count; _i++)
                {
                    if (_item.id == bagList[_i].id)
                    {
                        if ((bagList[_i].num - _item.count) >= 0)
                        {
                            bagList[_i].num -= _item.count;
                        }
                        else
                        {
                            bagList[_i].num = 0;
                        }

                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first matching entry's num, or 0 when the id is absent.
        /// </summary>
        public static int GetBagItemNum(int _id)
        {
            int _num = 0;
            for (int i = 0; i < bagList.Count; i++)
            {
                if (_id == bagList[i].id)
                {
                    _num = bagList[i].num;
                    break;
                }
            }

            return _num;
        }
    }

    public class DNetBag : DNet
    {
        public List<Ts> ts;
    }

    public class Ts
    {
        public int id;
        public int num;
    }
    #endregion
}
