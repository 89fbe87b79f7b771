/*
 * Holds inspector settings that also run in edit mode: an Android log switch and version strings
 * for the main, unit, skill and resource databases.
 */
using UnityEngine;
namespace com.rg.VeldeTor
{
[ExecuteInEditMode]
public class EditorConfigApp : MonoBehaviour {

	public bool showAndroidLog = false;

	// 自动更新资源用的 文件名
	// 如果DB发生结构变化 需要替换文件并且改变这里 完成替换更新
	public string versionDb  = "20160218";	

	public string versionDbUnit  = "20160218";	

	public string versionDbSkill  = "20160218";		

	public string versionDbRes   = "20160218";

}
}
