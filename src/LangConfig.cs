/*
 * Holds language text tables as string-keyed dictionaries for several sections, plus GuideData
 * mapping keys to object arrays; each starts empty.
 */
using System.Collections.Generic;

public class LangConfig {
	public Dictionary<string, string> PublicDic = new Dictionary<string, string> ();
	public Dictionary<string, string> ViewDic = new Dictionary<string, string> ();
	public Dictionary<string, string> GuideDic = new Dictionary<string, string> ();
	public Dictionary<string, object[]> GuideData = new Dictionary<string, object[]> ();
	public Dictionary<string, string> OtherDic = new Dictionary<string, string> ();
}
