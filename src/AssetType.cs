namespace com.rg.VeldeTor
{
	// 资源种类 (cf.txt / first.txt 里 item 的 t)
	public enum AssetType
	{
		Undefined = 0,
		UIAtlas = 1,
		UITexture = 2,
		ModelGo = 3,
		ModelTex = 4,
		ModelAnim = 5,
		Scene = 6,
		SceneTex = 7,
		Sound = 8,
		HomeBuilding = 9,
		Particle = 10,
		DB = 11,
		Language = 12,
		Video = 13,
	}
}
