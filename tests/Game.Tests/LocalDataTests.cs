using com.rg.VeldeTor;
using UnityEngine;
using Xunit;

namespace Game.Tests {
	public class LocalDataTests {
		// Each local database (DB, DB_Skill) read through its DbAccess by a loader, as the rows of data/*.sql hold them.
		[Fact]
		public void LoadersReadTheRowsOfData() {
			PlayerLoop.Reset();
			TestData.UseDatabases();
			RDScene tScene = RDScene.GetById(2);
			Assert.Equal(new[] { "Forest", "Fight01", "bg_fight01" }, new[] { tScene.name, tScene.sceneName, tScene.bg });
			RDItem tItem = RDItem.GetById(1002);
			Assert.Equal("Gold", tItem.name);
			Assert.Equal(2, (int)tItem.kind);
			Assert.Equal("Strike", RDSkill.GetByIdFromDb(2).name);
		}
	}
}
