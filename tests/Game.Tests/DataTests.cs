/*
 * Tests of the game's SQLite data model and its saved profile records. The first test reads the
 * database through Model.Instance: every table has rows, DbInfo holds version "3", and the getters
 * return known seeded values. The second test copies that database, marks the copy as version 1
 * and changes its rows, then opens it with a new SqliteModel to show that the upgrade restores the
 * seeded rows and keeps a profile row. The third test sends level, character and page-reward
 * records through LitJson and back. GameTest gives each test its own data folder, so mario.db is
 * made under dataPath.
 */
using System;
using System.IO;
using System.Linq;
using Evtador.Data;
using jalriNor.Datas.Sqlites.YxSqlite;
using jalriNor.Excel;
using LitJson;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class DataTests : GameTest
    {
        [Fact]
        public void NewDatabaseHoldsEveryTableAndModelAnswersFromIt()
        {
            Model model = Model.Instance;
            // Each of the ten table types must return at least one row; an empty result would mean
            // that table was never seeded.
            foreach (Type table in new[] { typeof(Level), typeof(Mission), typeof(MonsterData), typeof(Daily), typeof(Trap), typeof(Fast), typeof(Shop), typeof(Implicit), typeof(GameText), typeof(ScreenName) })
                Assert.NotEmpty(model.dataModel.SelectAll(table));
            // DbInfo holds a single row, and Single throws if there are none or several; "3" is
            // the version the upgrade test below also expects to reach.
            Assert.Equal("3", model.dataModel.SelectAll<DbInfo>().Single().value);
            Assert.True(File.Exists(Path.Combine(dataPath, "mario.db")));

            // These checks go through Model's getters rather than SelectAll, so they cover both
            // the seeded data and the lookups built on it.
            Assert.Equal(60, model.getLvHp(1));
            Assert.Equal(50, model.getLvs().Count);
            Assert.Equal(400, model.getMissionTime(1001));
            Assert.Equal(6f, model.getAttackById(1011));
            // every monster keeps its own row: kela 1 and flower 1 are not overwritten by dragon 1 and mushroom 2
            Assert.Equal(25, model.dataModel.SelectAll<MonsterData>().Count);
            Assert.Equal("Mon_kela_01", model.getMonsterById(1021).name);
            Assert.Equal("Mon_flower_01", model.getMonsterById(1031).name);
            Assert.Equal("Joker King", model.getShops().Single(s => s.id == 1).desc);
            Assert.StartsWith("In order to save his princess", model.getPlayerText("mariText"));
            Assert.Contains(model.getNames(), n => n.name == "Princess");
            // An id with no mission row gives null rather than an exception.
            Assert.Null(model.getMission(99999));
        }

        [Fact]
        public void OlderDatabaseIsUpgradedAndKeepsItsRows()
        {
            // The gem row is written into the current database before it is copied, so the copy
            // carries a profile row that the upgrade must not lose.
            Model.Instance.dataModel.CreateTable<MarioAttribute>();
            Model.Instance.dataModel.InsertOrUpdate(new MarioAttribute { id = "gem", value = "77", type = "int" });
            string oldPath = Path.Combine(dataPath, "old");
            Directory.CreateDirectory(oldPath);
            // The copy goes to its own folder so the upgraded model opens a separate file and not
            // the one Model.Instance already holds.
            File.Copy(Path.Combine(dataPath, "mario.db"), Path.Combine(oldPath, "mario.db"));
            YxSqliteHelper sql = new YxSqliteHelper();
            sql.OpenConnection("Data Source=" + Path.Combine(oldPath, "mario.db"));
            // Version 1 marks the copy as older; the next two statements change level 1's health
            // and remove level 2, so the asserts below can show both rows rebuilt from the seed
            // (60 and 70).
            sql.ExecuteNonQuery("UPDATE DbInfo SET value='1'");
            sql.ExecuteNonQuery("UPDATE Level SET health=1 WHERE id=1");
            sql.ExecuteNonQuery("DELETE FROM Level WHERE id=2");
            // The connection is closed before SqliteModel opens the same file.
            sql.CloseConnection();

            // SqliteModel is built after the path is redirected, so it reads the old copy and not
            // the fresh database.
            Application.persistentDataPath = oldPath;
            Model.SqliteModel upgraded = new Model.SqliteModel();
            Assert.Equal(60, upgraded.SelectAll<Level>().Single(l => l.id == 1).health);
            Assert.Equal(70, upgraded.SelectAll<Level>().Single(l => l.id == 2).health);
            Assert.Equal("77", upgraded.SelectAll<MarioAttribute>().Single(a => a.id == "gem").value);
            Assert.Equal(25, upgraded.SelectAll<MonsterData>().Count);
            Assert.Equal("Mon_kela_01", upgraded.SelectAll<MonsterData>().Single(m => m.id == 1021).name);
            Assert.Equal("3", upgraded.SelectAll<DbInfo>().Single().value);
        }

        [Fact]
        public void ProfileRecordsComeBackFromTheirJson()
        {
            LevelData level = new LevelData(7) { isUnlock = 1, isPassed = 1, starCount = 2, firstIn = 1 };
            // toJson gives JsonData, ToJson turns it into text, and ToObject parses that text
            // back; init then fills a blank record from it, so every field has to survive all
            // three steps.
            LevelData levelBack = new LevelData().init(JsonMapper.ToObject(level.toJson().ToJson()));
            Assert.Equal(new[] { 7, 1, 1, 2, 1 }, new[] { levelBack.id, levelBack.isUnlock, levelBack.isPassed, levelBack.starCount, levelBack.firstIn });

            CharacterData character = new CharacterData(2) { lv = 5, xp = 130, isOwned = 1 };
            CharacterData characterBack = new CharacterData().init(JsonMapper.ToObject(character.toJson().ToJson()));
            Assert.Equal(new[] { 2, 5, 130, 1 }, new[] { characterBack.id, characterBack.lv, characterBack.xp, characterBack.isOwned });

            // Adding items makes this JsonData an array, which parsed.IsArray checks after the
            // trip through text.
            JsonData pages = new JsonData();
            pages.Add(new PageRewardData(1) { reward2 = 1 }.toJson());
            pages.Add(new PageRewardData(3).toJson());
            JsonData parsed = JsonMapper.ToObject(pages.ToJson());
            Assert.True(parsed.IsArray);
            PageRewardData first = new PageRewardData().init(parsed[0]), third = new PageRewardData().init(parsed[1]);
            // Page 1 comes back locked with reward2 set and page 3 comes back unlocked, so the
            // constructor's own defaults for unlock survive the trip as well.
            Assert.Equal(new[] { 1, 0, 1 }, new[] { first.pageId, first.unlock, first.reward2 });
            Assert.Equal(new[] { 3, 1, 0 }, new[] { third.pageId, third.unlock, third.reward2 });
        }
    }
}
