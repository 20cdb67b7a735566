/*
 * Seeds and refreshes fixed game tables in a SQLite database through an ORM. Generate works
 * through ten tables in turn. For each one it either creates the missing table and bulk-inserts
 * its rows from C# objects, or, when the table exists and the stored version is missing or older
 * than GetVersion(), runs raw SQL that updates each listed row or inserts it when absent. Each
 * refresh runs inside its own transaction. The stored version lives in DbInfo and is written only
 * once, after all ten tables, so every table in one call sees the same version state.
 */
using System;
using System.Collections.Generic;
using jalriNor.Datas.Sqlites;
using jalriNor.Datas.Sqlites.Orm;
using jalriNor.Datas.Sqlites.YxSqlite;

namespace jalriNor.Excel
{
    [Serializable]
    public partial class MarioGenerator:Generator
    {
        /// <summary>
        /// Tables are handled in a fixed order: Level, Mission, MonsterData, Daily, Trap, Fast,
        /// Shop, Implicit, GameText, ScreenName, then DbInfo. Each table is decided on its own, so
        /// a database holding only some tables gets the missing ones seeded and, if the version is
        /// stale, the present ones refreshed. The seed branches use only IOrm calls, while the
        /// refresh branches downcast sqliteHelper. Exceptions from the ORM, from int.Parse or from
        /// the casts propagate to the caller, because nothing in the body catches them.
        /// </summary>
        public override void Generate(IOrm sqliteHelper, List<GenerateInfo> generateInfos)
        {
            // A missing Level table takes the seed path and never evaluates the version test,
            // because the refresh is an else-if. On a brand-new database every table takes this
            // path, and DbInfo is created only after all of them.
            if (!sqliteHelper.IsTableExist<Level>())
            {
                // The refresh branch below writes to columns named id, health, attack and exp by
                // literal SQL text. Whatever columns this call creates for Level must carry
                // exactly those names, or those statements fail on databases that were seeded
                // here.
                sqliteHelper.CreateTable<Level>();
                // All 50 rows are collected first and handed to a single BulkInsert after the last
                // one is built. Nothing reaches the database while the objects are being filled.
                List<Level> newDatas = new List<Level>();
                // One variable is reused for every row. Each `data = new Level()` line makes a
                // fresh object before its fields are set, which keeps entries already in the list
                // from being overwritten. Removing one of those lines would make two list entries
                // the same object, and the earlier row's values would be lost.
                Level data = null;
                data = new Level();
                // Level rows follow fixed steps: health is 60 + 10 × (id − 1) and attack is 2 ×
                // id. For id 1 this gives health 60 and attack 2, matching the assignments here.
                data.id = 1;
                data.health = 60;
                data.attack = 2;
                // exp rises with id but by changing steps, so it cannot be recomputed from id. Any
                // change to a value here has to be made by hand in the REPLACE and the UPDATE for
                // the same id in the refresh branch. Existing databases only ever receive values
                // through that SQL.
                data.exp = 20;
                newDatas.Add(data);
                data = new Level();
                // Check of the formulas for id 2: health 60 + 10 = 70 and attack 4. exp jumps from
                // 20 to 60 here and then to 160 at id 3, before the regular bands begin at id 4.
                data.id = 2;
                data.health = 70;
                data.attack = 4;
                data.exp = 60;
                newDatas.Add(data);
                data = new Level();
                data.id = 3;
                data.health = 80;
                data.attack = 6;
                data.exp = 160;
                newDatas.Add(data);
                data = new Level();
                data.id = 4;
                data.health = 90;
                data.attack = 8;
                // From id 4 to id 7, exp rises by 70 per level: 230, 300, 370, 440. The next band,
                // ids 8 to 12, rises by 80.
                data.exp = 230;
                newDatas.Add(data);
                data = new Level();
                data.id = 5;
                data.health = 100;
                data.attack = 10;
                data.exp = 300;
                newDatas.Add(data);
                data = new Level();
                data.id = 6;
                data.health = 110;
                data.attack = 12;
                data.exp = 370;
                newDatas.Add(data);
                data = new Level();
                data.id = 7;
                data.health = 120;
                data.attack = 14;
                data.exp = 440;
                newDatas.Add(data);
                data = new Level();
                data.id = 8;
                data.health = 130;
                data.attack = 16;
                // id 8 opens the +80 band: 440 at id 7 plus 80 gives 520, then 600, 680, 760 and
                // 840 at id 12.
                data.exp = 520;
                newDatas.Add(data);
                data = new Level();
                data.id = 9;
                data.health = 140;
                data.attack = 18;
                data.exp = 600;
                newDatas.Add(data);
                data = new Level();
                // Check of the formulas for id 10: health 60 + 10 × 9 = 150 and attack 2 × 10 =
                // 20. exp is 680, which is 600 + 80 from the band that started at id 8.
                data.id = 10;
                data.health = 150;
                data.attack = 20;
                data.exp = 680;
                newDatas.Add(data);
                data = new Level();
                data.id = 11;
                data.health = 160;
                data.attack = 22;
                data.exp = 760;
                newDatas.Add(data);
                data = new Level();
                data.id = 12;
                data.health = 170;
                data.attack = 24;
                data.exp = 840;
                newDatas.Add(data);
                data = new Level();
                data.id = 13;
                data.health = 180;
                data.attack = 26;
                // id 13 opens a +120 band: 840 at id 12 becomes 960, then 1080, 1200 and 1320 at
                // id 16.
                data.exp = 960;
                newDatas.Add(data);
                data = new Level();
                data.id = 14;
                data.health = 190;
                data.attack = 28;
                data.exp = 1080;
                newDatas.Add(data);
                data = new Level();
                data.id = 15;
                data.health = 200;
                data.attack = 30;
                data.exp = 1200;
                newDatas.Add(data);
                data = new Level();
                data.id = 16;
                data.health = 210;
                data.attack = 32;
                data.exp = 1320;
                newDatas.Add(data);
                data = new Level();
                data.id = 17;
                data.health = 220;
                data.attack = 34;
                // ids 17 to 21 step by 160 (1480, 1640, 1800, 1960, 2120). Later bands step by 200
                // for ids 22 to 26, by 220 for ids 27 to 32 and by 260 for ids 33 to 49.
                data.exp = 1480;
                newDatas.Add(data);
                data = new Level();
                data.id = 18;
                data.health = 230;
                data.attack = 36;
                data.exp = 1640;
                newDatas.Add(data);
                data = new Level();
                data.id = 19;
                data.health = 240;
                data.attack = 38;
                data.exp = 1800;
                newDatas.Add(data);
                data = new Level();
                // id 20 worked through: health 60 + 190 = 250, attack 40, exp 1800 + 160 = 1960.
                data.id = 20;
                data.health = 250;
                data.attack = 40;
                data.exp = 1960;
                newDatas.Add(data);
                data = new Level();
                data.id = 21;
                data.health = 260;
                data.attack = 42;
                data.exp = 2120;
                newDatas.Add(data);
                data = new Level();
                data.id = 22;
                data.health = 270;
                data.attack = 44;
                // id 22 opens the +200 band: 2120 + 200 = 2320, continuing to 3120 at id 26.
                data.exp = 2320;
                newDatas.Add(data);
                data = new Level();
                data.id = 23;
                data.health = 280;
                data.attack = 46;
                data.exp = 2520;
                newDatas.Add(data);
                data = new Level();
                data.id = 24;
                data.health = 290;
                data.attack = 48;
                data.exp = 2720;
                newDatas.Add(data);
                data = new Level();
                data.id = 25;
                data.health = 300;
                data.attack = 50;
                data.exp = 2920;
                newDatas.Add(data);
                data = new Level();
                data.id = 26;
                data.health = 310;
                data.attack = 52;
                data.exp = 3120;
                newDatas.Add(data);
                data = new Level();
                data.id = 27;
                data.health = 320;
                data.attack = 54;
                // id 27 opens the +220 band: 3120 + 220 = 3340, continuing to 4440 at id 32.
                data.exp = 3340;
                newDatas.Add(data);
                data = new Level();
                data.id = 28;
                data.health = 330;
                data.attack = 56;
                data.exp = 3560;
                newDatas.Add(data);
                data = new Level();
                data.id = 29;
                data.health = 340;
                data.attack = 58;
                data.exp = 3780;
                newDatas.Add(data);
                data = new Level();
                data.id = 30;
                data.health = 350;
                data.attack = 60;
                // id 30 worked through: health 350 = 60 + 290, attack 60, exp 3780 + 220 = 4000.
                data.exp = 4000;
                newDatas.Add(data);
                data = new Level();
                data.id = 31;
                data.health = 360;
                data.attack = 62;
                data.exp = 4220;
                newDatas.Add(data);
                data = new Level();
                data.id = 32;
                data.health = 370;
                data.attack = 64;
                data.exp = 4440;
                newDatas.Add(data);
                data = new Level();
                data.id = 33;
                data.health = 380;
                data.attack = 66;
                // id 33 opens the widest regular band: 4440 at id 32 plus 260 gives 4700, and each
                // following id adds 260 up to 8860 at id 49.
                data.exp = 4700;
                newDatas.Add(data);
                data = new Level();
                data.id = 34;
                data.health = 390;
                data.attack = 68;
                data.exp = 4960;
                newDatas.Add(data);
                data = new Level();
                data.id = 35;
                data.health = 400;
                data.attack = 70;
                data.exp = 5220;
                newDatas.Add(data);
                data = new Level();
                data.id = 36;
                data.health = 410;
                data.attack = 72;
                data.exp = 5480;
                newDatas.Add(data);
                data = new Level();
                data.id = 37;
                data.health = 420;
                data.attack = 74;
                data.exp = 5740;
                newDatas.Add(data);
                data = new Level();
                data.id = 38;
                data.health = 430;
                data.attack = 76;
                data.exp = 6000;
                newDatas.Add(data);
                data = new Level();
                data.id = 39;
                data.health = 440;
                data.attack = 78;
                data.exp = 6260;
                newDatas.Add(data);
                data = new Level();
                // id 40 worked through: health 60 + 390 = 450, attack 80, exp 6260 + 260 = 6520.
                data.id = 40;
                data.health = 450;
                data.attack = 80;
                data.exp = 6520;
                newDatas.Add(data);
                data = new Level();
                data.id = 41;
                data.health = 460;
                data.attack = 82;
                data.exp = 6780;
                newDatas.Add(data);
                data = new Level();
                data.id = 42;
                data.health = 470;
                data.attack = 84;
                data.exp = 7040;
                newDatas.Add(data);
                data = new Level();
                data.id = 43;
                data.health = 480;
                data.attack = 86;
                data.exp = 7300;
                newDatas.Add(data);
                data = new Level();
                data.id = 44;
                data.health = 490;
                data.attack = 88;
                data.exp = 7560;
                newDatas.Add(data);
                data = new Level();
                // id 45 worked through: health 500, attack 90, exp 7560 + 260 = 7820.
                data.id = 45;
                data.health = 500;
                data.attack = 90;
                data.exp = 7820;
                newDatas.Add(data);
                data = new Level();
                data.id = 46;
                data.health = 510;
                data.attack = 92;
                data.exp = 8080;
                newDatas.Add(data);
                data = new Level();
                data.id = 47;
                data.health = 520;
                data.attack = 94;
                data.exp = 8340;
                newDatas.Add(data);
                data = new Level();
                data.id = 48;
                data.health = 530;
                data.attack = 96;
                data.exp = 8600;
                newDatas.Add(data);
                data = new Level();
                data.id = 49;
                data.health = 540;
                data.attack = 98;
                data.exp = 8860;
                newDatas.Add(data);
                data = new Level();
                // id 50 is the last row. health 60 + 490 = 550 and attack 100 keep the linear
                // pattern, while exp departs from the +260 band with a much larger value.
                data.id = 50;
                data.health = 550;
                data.attack = 100;
                data.exp = 999999999;
                newDatas.Add(data);
                // BulkInsert takes the element type explicitly alongside the list. It runs only
                // when the table has just been created, so on later runs any edit to the objects
                // above does not reach an existing database unless the SQL below carries the same
                // edit.
                sqliteHelper.BulkInsert(newDatas, typeof(Level));
            }
            else if ((!sqliteHelper.IsTableExist<DbInfo>()) || int.Parse(sqliteHelper.SelectAll<DbInfo>()[0].value) < GetVersion())
            {
				// Runs when Level exists and either DbInfo is missing or its first row's value,
				// parsed as int, is below GetVersion(). The || short-circuits, so SelectAll is not
				// called when DbInfo is absent. Example: stored "3" with GetVersion() returning 4
				// gives 3 < 4, so rows are rewritten. Once the end of Generate stores "4", the
				// next call finds 4 < 4 false and skips this. int.Parse throws on a non-numeric
				// value, and an empty DbInfo fails at [0].
				YxSqliteHelper _SqliteHelper = ((YxSqliteOrmHelper)sqliteHelper).sqliteHelper;
				// The literal "begin" opens a SQLite transaction, which the "end" statement at the
				// close of this block commits. The 100 statements in between, 50 existence checks
				// and 50 writes, are therefore committed together rather than one by one.
				_SqliteHelper.ExecuteNonQuery("begin");
				// The existence check returns one row with one integer column: 1 when a Level row
				// matches the key, 0 otherwise. The key is the quoted text '1.0'. Under SQLite's
				// comparison rules, a column with numeric affinity converts such text to a number
				// before comparing, so whether this finds a row stored as id 1 depends on the
				// column type CreateTable<Level>() declared.
				YxQueryResult _1_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Level WHERE id='1.0')");
				// Rows[0][0] holds the single EXISTS value. If it is held as an object, the (long)
				// cast is an unboxing conversion that succeeds only when the boxed value is a
				// long; any other boxed type throws InvalidCastException instead of converting.
				if(((long)_1_10.Rows[0][0])==0)
				{
					// Reached only when no row matched, so this REPLACE normally acts as a plain
					// insert. SQLite's REPLACE deletes a row that conflicts on a unique key before
					// inserting. That matters only if the text-key check above and the table's key
					// constraint disagree about what counts as the same row.
					_SqliteHelper.ExecuteQuery("REPLACE INTO Level(id, health, attack, exp) VALUES (1, 60, 2, 20)");
				}
				else
				{
					// Rewrites every column of the matched row, including id, so the key is set to
					// the integer 1 whatever form it was stored in. Rows whose keys are not listed
					// in this block are neither updated nor deleted.
					_SqliteHelper.ExecuteQuery("UPDATE Level SET id=1, health=60, attack=2, exp=20 WHERE id='1.0'");
				}
				// The same check-then-write pair repeats for each of the 50 ids in ascending
				// order. Each pair stands alone, so adding a level means adding a pair here and a
				// matching object in the seed list.
				YxQueryResult _2_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Level WHERE id='2.0')");
				if(((long)_2_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Level(id, health, attack, exp) VALUES (2, 70, 4, 60)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Level SET id=2, health=70, attack=4, exp=60 WHERE id='2.0'");
				}
				YxQueryResult _3_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Level WHERE id='3.0')");
				if(((long)_3_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Level(id, health, attack, exp) VALUES (3, 80, 6, 160)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Level SET id=3, health=80, attack=6, exp=160 WHERE id='3.0'");
				}
				YxQueryResult _4_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Level WHERE id='4.0')");
				if(((long)_4_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Level(id, health, attack, exp) VALUES (4, 90, 8, 230)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Level SET id=4, health=90, attack=8, exp=230 WHERE id='4.0'");
				}
				// id 5 here carries health 100, attack 10 and exp 300, the same numbers as the
				// seed object for id 5. Both statements of the pair must hold identical values, or
				// the outcome would depend on whether the row already existed.
				YxQueryResult _5_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Level WHERE id='5.0')");
				if(((long)_5_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Level(id, health, attack, exp) VALUES (5, 100, 10, 300)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Level SET id=5, health=100, attack=10, exp=300 WHERE id='5.0'");
				}
				YxQueryResult _6_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Level WHERE id='6.0')");
				if(((long)_6_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Level(id, health, attack, exp) VALUES (6, 110, 12, 370)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Level SET id=6, health=110, attack=12, exp=370 WHERE id='6.0'");
				}
				YxQueryResult _7_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Level WHERE id='7.0')");
				if(((long)_7_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Level(id, health, attack, exp) VALUES (7, 120, 14, 440)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Level SET id=7, health=120, attack=14, exp=440 WHERE id='7.0'");
				}
				YxQueryResult _8_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Level WHERE id='8.0')");
				if(((long)_8_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Level(id, health, attack, exp) VALUES (8, 130, 16, 520)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Level SET id=8, health=130, attack=16, exp=520 WHERE id='8.0'");
				}
				YxQueryResult _9_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Level WHERE id='9.0')");
				if(((long)_9_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Level(id, health, attack, exp) VALUES (9, 140, 18, 600)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Level SET id=9, health=140, attack=18, exp=600 WHERE id='9.0'");
				}
				// id 10 repeats the seed values 150 / 20 / 680. The UPDATE below must stay in step
				// with this REPLACE for the same reason as every other pair.
				YxQueryResult _10_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Level WHERE id='10.0')");
				if(((long)_10_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Level(id, health, attack, exp) VALUES (10, 150, 20, 680)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Level SET id=10, health=150, attack=20, exp=680 WHERE id='10.0'");
				}
				YxQueryResult _11_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Level WHERE id='11.0')");
				if(((long)_11_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Level(id, health, attack, exp) VALUES (11, 160, 22, 760)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Level SET id=11, health=160, attack=22, exp=760 WHERE id='11.0'");
				}
				YxQueryResult _12_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Level WHERE id='12.0')");
				if(((long)_12_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Level(id, health, attack, exp) VALUES (12, 170, 24, 840)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Level SET id=12, health=170, attack=24, exp=840 WHERE id='12.0'");
				}
				// id 13 is where exp moves into the +120 band: 960 here against 840 for id 12.
				YxQueryResult _13_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Level WHERE id='13.0')");
				if(((long)_13_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Level(id, health, attack, exp) VALUES (13, 180, 26, 960)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Level SET id=13, health=180, attack=26, exp=960 WHERE id='13.0'");
				}
				YxQueryResult _14_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Level WHERE id='14.0')");
				if(((long)_14_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Level(id, health, attack, exp) VALUES (14, 190, 28, 1080)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Level SET id=14, health=190, attack=28, exp=1080 WHERE id='14.0'");
				}
				YxQueryResult _15_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Level WHERE id='15.0')");
				if(((long)_15_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Level(id, health, attack, exp) VALUES (15, 200, 30, 1200)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Level SET id=15, health=200, attack=30, exp=1200 WHERE id='15.0'");
				}
				YxQueryResult _16_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Level WHERE id='16.0')");
				if(((long)_16_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Level(id, health, attack, exp) VALUES (16, 210, 32, 1320)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Level SET id=16, health=210, attack=32, exp=1320 WHERE id='16.0'");
				}
				YxQueryResult _17_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Level WHERE id='17.0')");
				if(((long)_17_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Level(id, health, attack, exp) VALUES (17, 220, 34, 1480)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Level SET id=17, health=220, attack=34, exp=1480 WHERE id='17.0'");
				}
				YxQueryResult _18_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Level WHERE id='18.0')");
				if(((long)_18_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Level(id, health, attack, exp) VALUES (18, 230, 36, 1640)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Level SET id=18, health=230, attack=36, exp=1640 WHERE id='18.0'");
				}
				YxQueryResult _19_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Level WHERE id='19.0')");
				if(((long)_19_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Level(id, health, attack, exp) VALUES (19, 240, 38, 1800)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Level SET id=19, health=240, attack=38, exp=1800 WHERE id='19.0'");
				}
				// id 20 holds health 250, attack 40 and exp 1960, identical in both statements of
				// this pair and in the seed object.
				YxQueryResult _20_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Level WHERE id='20.0')");
				if(((long)_20_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Level(id, health, attack, exp) VALUES (20, 250, 40, 1960)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Level SET id=20, health=250, attack=40, exp=1960 WHERE id='20.0'");
				}
				YxQueryResult _21_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Level WHERE id='21.0')");
				if(((long)_21_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Level(id, health, attack, exp) VALUES (21, 260, 42, 2120)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Level SET id=21, health=260, attack=42, exp=2120 WHERE id='21.0'");
				}
				YxQueryResult _22_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Level WHERE id='22.0')");
				if(((long)_22_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Level(id, health, attack, exp) VALUES (22, 270, 44, 2320)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Level SET id=22, health=270, attack=44, exp=2320 WHERE id='22.0'");
				}
				YxQueryResult _23_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Level WHERE id='23.0')");
				if(((long)_23_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Level(id, health, attack, exp) VALUES (23, 280, 46, 2520)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Level SET id=23, health=280, attack=46, exp=2520 WHERE id='23.0'");
				}
				YxQueryResult _24_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Level WHERE id='24.0')");
				if(((long)_24_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Level(id, health, attack, exp) VALUES (24, 290, 48, 2720)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Level SET id=24, health=290, attack=48, exp=2720 WHERE id='24.0'");
				}
				YxQueryResult _25_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Level WHERE id='25.0')");
				if(((long)_25_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Level(id, health, attack, exp) VALUES (25, 300, 50, 2920)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Level SET id=25, health=300, attack=50, exp=2920 WHERE id='25.0'");
				}
				YxQueryResult _26_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Level WHERE id='26.0')");
				if(((long)_26_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Level(id, health, attack, exp) VALUES (26, 310, 52, 3120)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Level SET id=26, health=310, attack=52, exp=3120 WHERE id='26.0'");
				}
				YxQueryResult _27_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Level WHERE id='27.0')");
				if(((long)_27_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Level(id, health, attack, exp) VALUES (27, 320, 54, 3340)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Level SET id=27, health=320, attack=54, exp=3340 WHERE id='27.0'");
				}
				YxQueryResult _28_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Level WHERE id='28.0')");
				if(((long)_28_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Level(id, health, attack, exp) VALUES (28, 330, 56, 3560)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Level SET id=28, health=330, attack=56, exp=3560 WHERE id='28.0'");
				}
				YxQueryResult _29_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Level WHERE id='29.0')");
				if(((long)_29_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Level(id, health, attack, exp) VALUES (29, 340, 58, 3780)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Level SET id=29, health=340, attack=58, exp=3780 WHERE id='29.0'");
				}
				// id 30 holds exp 4000, the fourth step of the +220 band starting from 3120 at id
				// 26.
				YxQueryResult _30_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Level WHERE id='30.0')");
				if(((long)_30_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Level(id, health, attack, exp) VALUES (30, 350, 60, 4000)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Level SET id=30, health=350, attack=60, exp=4000 WHERE id='30.0'");
				}
				YxQueryResult _31_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Level WHERE id='31.0')");
				if(((long)_31_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Level(id, health, attack, exp) VALUES (31, 360, 62, 4220)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Level SET id=31, health=360, attack=62, exp=4220 WHERE id='31.0'");
				}
				YxQueryResult _32_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Level WHERE id='32.0')");
				if(((long)_32_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Level(id, health, attack, exp) VALUES (32, 370, 64, 4440)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Level SET id=32, health=370, attack=64, exp=4440 WHERE id='32.0'");
				}
				// id 33 carries exp 4700, the first value of the +260 band.
				YxQueryResult _33_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Level WHERE id='33.0')");
				if(((long)_33_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Level(id, health, attack, exp) VALUES (33, 380, 66, 4700)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Level SET id=33, health=380, attack=66, exp=4700 WHERE id='33.0'");
				}
				YxQueryResult _34_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Level WHERE id='34.0')");
				if(((long)_34_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Level(id, health, attack, exp) VALUES (34, 390, 68, 4960)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Level SET id=34, health=390, attack=68, exp=4960 WHERE id='34.0'");
				}
				YxQueryResult _35_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Level WHERE id='35.0')");
				if(((long)_35_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Level(id, health, attack, exp) VALUES (35, 400, 70, 5220)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Level SET id=35, health=400, attack=70, exp=5220 WHERE id='35.0'");
				}
				YxQueryResult _36_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Level WHERE id='36.0')");
				if(((long)_36_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Level(id, health, attack, exp) VALUES (36, 410, 72, 5480)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Level SET id=36, health=410, attack=72, exp=5480 WHERE id='36.0'");
				}
				YxQueryResult _37_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Level WHERE id='37.0')");
				if(((long)_37_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Level(id, health, attack, exp) VALUES (37, 420, 74, 5740)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Level SET id=37, health=420, attack=74, exp=5740 WHERE id='37.0'");
				}
				YxQueryResult _38_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Level WHERE id='38.0')");
				if(((long)_38_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Level(id, health, attack, exp) VALUES (38, 430, 76, 6000)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Level SET id=38, health=430, attack=76, exp=6000 WHERE id='38.0'");
				}
				YxQueryResult _39_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Level WHERE id='39.0')");
				if(((long)_39_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Level(id, health, attack, exp) VALUES (39, 440, 78, 6260)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Level SET id=39, health=440, attack=78, exp=6260 WHERE id='39.0'");
				}
				YxQueryResult _40_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Level WHERE id='40.0')");
				if(((long)_40_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Level(id, health, attack, exp) VALUES (40, 450, 80, 6520)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Level SET id=40, health=450, attack=80, exp=6520 WHERE id='40.0'");
				}
				YxQueryResult _41_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Level WHERE id='41.0')");
				if(((long)_41_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Level(id, health, attack, exp) VALUES (41, 460, 82, 6780)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Level SET id=41, health=460, attack=82, exp=6780 WHERE id='41.0'");
				}
				YxQueryResult _42_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Level WHERE id='42.0')");
				if(((long)_42_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Level(id, health, attack, exp) VALUES (42, 470, 84, 7040)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Level SET id=42, health=470, attack=84, exp=7040 WHERE id='42.0'");
				}
				YxQueryResult _43_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Level WHERE id='43.0')");
				if(((long)_43_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Level(id, health, attack, exp) VALUES (43, 480, 86, 7300)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Level SET id=43, health=480, attack=86, exp=7300 WHERE id='43.0'");
				}
				YxQueryResult _44_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Level WHERE id='44.0')");
				if(((long)_44_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Level(id, health, attack, exp) VALUES (44, 490, 88, 7560)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Level SET id=44, health=490, attack=88, exp=7560 WHERE id='44.0'");
				}
				// id 45: health 500 = 60 + 440, attack 90, exp 7820 = 7560 + 260, matching the
				// seed row.
				YxQueryResult _45_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Level WHERE id='45.0')");
				if(((long)_45_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Level(id, health, attack, exp) VALUES (45, 500, 90, 7820)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Level SET id=45, health=500, attack=90, exp=7820 WHERE id='45.0'");
				}
				YxQueryResult _46_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Level WHERE id='46.0')");
				if(((long)_46_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Level(id, health, attack, exp) VALUES (46, 510, 92, 8080)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Level SET id=46, health=510, attack=92, exp=8080 WHERE id='46.0'");
				}
				YxQueryResult _47_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Level WHERE id='47.0')");
				if(((long)_47_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Level(id, health, attack, exp) VALUES (47, 520, 94, 8340)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Level SET id=47, health=520, attack=94, exp=8340 WHERE id='47.0'");
				}
				YxQueryResult _48_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Level WHERE id='48.0')");
				if(((long)_48_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Level(id, health, attack, exp) VALUES (48, 530, 96, 8600)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Level SET id=48, health=530, attack=96, exp=8600 WHERE id='48.0'");
				}
				YxQueryResult _49_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Level WHERE id='49.0')");
				if(((long)_49_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Level(id, health, attack, exp) VALUES (49, 540, 98, 8860)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Level SET id=49, health=540, attack=98, exp=8860 WHERE id='49.0'");
				}
				// The final check in this block, for id 50. After it, no Level row outside ids 1
				// to 50 is touched.
				YxQueryResult _50_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Level WHERE id='50.0')");
				if(((long)_50_10.Rows[0][0])==0)
				{
					// The id 50 values, including its large exp, are written as plain integer
					// literals exactly as in the seed object.
					_SqliteHelper.ExecuteQuery("REPLACE INTO Level(id, health, attack, exp) VALUES (50, 550, 100, 999999999)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Level SET id=50, health=550, attack=100, exp=999999999 WHERE id='50.0'");
				}
				// "end" is SQLite's synonym for COMMIT and closes the transaction begun above.
				// Until this statement runs, the Level changes made in this block are not
				// committed.
				_SqliteHelper.ExecuteNonQuery("end");
            }

            // Mission is seeded with 24 rows: ids 1001 to 1020 and ids 2001 to 2004. As with
            // Level, an existing table skips this block and falls through to the version-gated
            // refresh.
            if (!sqliteHelper.IsTableExist<Mission>())
            {
                // The refresh SQL addresses the columns id, time_limit, mission_gold and
                // mission_EXP by name, including the exact capitalisation of mission_EXP in the
                // statement text.
                sqliteHelper.CreateTable<Mission>();
                List<Mission> newDatas = new List<Mission>();
                Mission data = null;
                data = new Mission();
                // For ids 1001 to 1020, time_limit is 400 + 10 × (id − 1001), so id 1001 gets 400
                // and id 1020 gets 400 + 190 = 590.
                data.id = 1001;
                data.time_limit = 400;
                // mission_gold and mission_EXP follow no single formula, but both rise at every
                // step from 1001 to 1020: gold goes from 30 to 1800 and EXP from 20 to 480.
                data.mission_gold = 30;
                data.mission_EXP = 20;
                newDatas.Add(data);
                data = new Mission();
                data.id = 1002;
                data.time_limit = 410;
                data.mission_gold = 90;
                data.mission_EXP = 60;
                newDatas.Add(data);
                data = new Mission();
                data.id = 1003;
                data.time_limit = 420;
                data.mission_gold = 120;
                data.mission_EXP = 100;
                newDatas.Add(data);
                data = new Mission();
                data.id = 1004;
                data.time_limit = 430;
                data.mission_gold = 150;
                data.mission_EXP = 110;
                newDatas.Add(data);
                data = new Mission();
                data.id = 1005;
                data.time_limit = 440;
                data.mission_gold = 240;
                data.mission_EXP = 120;
                newDatas.Add(data);
                data = new Mission();
                data.id = 1006;
                data.time_limit = 450;
                data.mission_gold = 300;
                data.mission_EXP = 180;
                newDatas.Add(data);
                data = new Mission();
                // id 1007 worked through: time_limit 400 + 60 = 460, gold 330 (300 + 30), EXP 190
                // (180 + 10).
                data.id = 1007;
                data.time_limit = 460;
                data.mission_gold = 330;
                data.mission_EXP = 190;
                newDatas.Add(data);
                data = new Mission();
                data.id = 1008;
                data.time_limit = 470;
                data.mission_gold = 360;
                data.mission_EXP = 200;
                newDatas.Add(data);
                data = new Mission();
                data.id = 1009;
                data.time_limit = 480;
                data.mission_gold = 390;
                data.mission_EXP = 210;
                newDatas.Add(data);
                data = new Mission();
                data.id = 1010;
                data.time_limit = 490;
                data.mission_gold = 480;
                data.mission_EXP = 220;
                newDatas.Add(data);
                data = new Mission();
                // id 1011: time_limit 500 and gold 600, with EXP jumping by 80 from 220 to 300,
                // the largest EXP step in the 1001 to 1020 range.
                data.id = 1011;
                data.time_limit = 500;
                data.mission_gold = 600;
                data.mission_EXP = 300;
                newDatas.Add(data);
                data = new Mission();
                data.id = 1012;
                data.time_limit = 510;
                data.mission_gold = 640;
                data.mission_EXP = 320;
                newDatas.Add(data);
                data = new Mission();
                data.id = 1013;
                data.time_limit = 520;
                data.mission_gold = 680;
                data.mission_EXP = 340;
                newDatas.Add(data);
                data = new Mission();
                data.id = 1014;
                data.time_limit = 530;
                data.mission_gold = 720;
                data.mission_EXP = 360;
                newDatas.Add(data);
                data = new Mission();
                data.id = 1015;
                data.time_limit = 540;
                data.mission_gold = 960;
                data.mission_EXP = 380;
                newDatas.Add(data);
                data = new Mission();
                data.id = 1016;
                data.time_limit = 550;
                data.mission_gold = 1200;
                data.mission_EXP = 400;
                newDatas.Add(data);
                data = new Mission();
                data.id = 1017;
                data.time_limit = 560;
                data.mission_gold = 1340;
                data.mission_EXP = 420;
                newDatas.Add(data);
                data = new Mission();
                data.id = 1018;
                data.time_limit = 570;
                data.mission_gold = 1480;
                data.mission_EXP = 440;
                newDatas.Add(data);
                data = new Mission();
                data.id = 1019;
                data.time_limit = 580;
                data.mission_gold = 1620;
                data.mission_EXP = 460;
                newDatas.Add(data);
                data = new Mission();
                // id 1020 closes the first range: time_limit 590, gold 1800, EXP 480.
                data.id = 1020;
                data.time_limit = 590;
                data.mission_gold = 1800;
                data.mission_EXP = 480;
                newDatas.Add(data);
                data = new Mission();
                // ids 2001 to 2004 form a separate range in which time_limit is 999 in every row.
                // Their gold (450, 840, 1800, 3240) and EXP (240, 480, 720, 960) increase with the
                // id, and EXP grows by exactly 240 each time.
                data.id = 2001;
                data.time_limit = 999;
                data.mission_gold = 450;
                data.mission_EXP = 240;
                newDatas.Add(data);
                data = new Mission();
                data.id = 2002;
                data.time_limit = 999;
                data.mission_gold = 840;
                data.mission_EXP = 480;
                newDatas.Add(data);
                data = new Mission();
                data.id = 2003;
                data.time_limit = 999;
                data.mission_gold = 1800;
                data.mission_EXP = 720;
                newDatas.Add(data);
                data = new Mission();
                data.id = 2004;
                data.time_limit = 999;
                data.mission_gold = 3240;
                data.mission_EXP = 960;
                newDatas.Add(data);
                // Runs only right after CreateTable<Mission>(), so the 24 rows go into an empty
                // table.
                sqliteHelper.BulkInsert(newDatas, typeof(Mission));
            }
            else if ((!sqliteHelper.IsTableExist<DbInfo>()) || int.Parse(sqliteHelper.SelectAll<DbInfo>()[0].value) < GetVersion())
            {
				// Downcasting the IOrm to YxSqliteOrmHelper exposes its sqliteHelper member for
				// raw SQL. Any other IOrm implementation causes an InvalidCastException here, but
				// only when a refresh is due; the seeding path never reaches this cast.
				YxSqliteHelper _SqliteHelper = ((YxSqliteOrmHelper)sqliteHelper).sqliteHelper;
				// Opens the Mission transaction, which covers 48 statements: 24 checks and 24
				// writes.
				_SqliteHelper.ExecuteNonQuery("begin");
				// Mission keys use the same quoted '1001.0' text form as Level, so the same SQLite
				// affinity rule decides whether they match the stored integer ids.
				YxQueryResult _1001_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Mission WHERE id='1001.0')");
				// A result of 0 means no row matched, so the REPLACE below adds the row; any
				// non-zero result takes the UPDATE path.
				if(((long)_1001_10.Rows[0][0])==0)
				{
					// Inserts id 1001 with time_limit 400, gold 30 and EXP 20, in the column order
					// given in the statement.
					_SqliteHelper.ExecuteQuery("REPLACE INTO Mission(id, time_limit, mission_gold, mission_EXP) VALUES (1001, 400, 30, 20)");
				}
				else
				{
					// The UPDATE sets all four columns, so a row edited in the database by other
					// code gets these values back whenever the version is stale.
					_SqliteHelper.ExecuteQuery("UPDATE Mission SET id=1001, time_limit=400, mission_gold=30, mission_EXP=20 WHERE id='1001.0'");
				}
				YxQueryResult _1002_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Mission WHERE id='1002.0')");
				if(((long)_1002_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Mission(id, time_limit, mission_gold, mission_EXP) VALUES (1002, 410, 90, 60)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Mission SET id=1002, time_limit=410, mission_gold=90, mission_EXP=60 WHERE id='1002.0'");
				}
				YxQueryResult _1003_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Mission WHERE id='1003.0')");
				if(((long)_1003_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Mission(id, time_limit, mission_gold, mission_EXP) VALUES (1003, 420, 120, 100)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Mission SET id=1003, time_limit=420, mission_gold=120, mission_EXP=100 WHERE id='1003.0'");
				}
				YxQueryResult _1004_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Mission WHERE id='1004.0')");
				if(((long)_1004_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Mission(id, time_limit, mission_gold, mission_EXP) VALUES (1004, 430, 150, 110)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Mission SET id=1004, time_limit=430, mission_gold=150, mission_EXP=110 WHERE id='1004.0'");
				}
				YxQueryResult _1005_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Mission WHERE id='1005.0')");
				if(((long)_1005_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Mission(id, time_limit, mission_gold, mission_EXP) VALUES (1005, 440, 240, 120)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Mission SET id=1005, time_limit=440, mission_gold=240, mission_EXP=120 WHERE id='1005.0'");
				}
				YxQueryResult _1006_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Mission WHERE id='1006.0')");
				if(((long)_1006_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Mission(id, time_limit, mission_gold, mission_EXP) VALUES (1006, 450, 300, 180)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Mission SET id=1006, time_limit=450, mission_gold=300, mission_EXP=180 WHERE id='1006.0'");
				}
				YxQueryResult _1007_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Mission WHERE id='1007.0')");
				if(((long)_1007_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Mission(id, time_limit, mission_gold, mission_EXP) VALUES (1007, 460, 330, 190)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Mission SET id=1007, time_limit=460, mission_gold=330, mission_EXP=190 WHERE id='1007.0'");
				}
				YxQueryResult _1008_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Mission WHERE id='1008.0')");
				if(((long)_1008_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Mission(id, time_limit, mission_gold, mission_EXP) VALUES (1008, 470, 360, 200)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Mission SET id=1008, time_limit=470, mission_gold=360, mission_EXP=200 WHERE id='1008.0'");
				}
				YxQueryResult _1009_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Mission WHERE id='1009.0')");
				if(((long)_1009_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Mission(id, time_limit, mission_gold, mission_EXP) VALUES (1009, 480, 390, 210)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Mission SET id=1009, time_limit=480, mission_gold=390, mission_EXP=210 WHERE id='1009.0'");
				}
				YxQueryResult _1010_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Mission WHERE id='1010.0')");
				if(((long)_1010_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Mission(id, time_limit, mission_gold, mission_EXP) VALUES (1010, 490, 480, 220)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Mission SET id=1010, time_limit=490, mission_gold=480, mission_EXP=220 WHERE id='1010.0'");
				}
				YxQueryResult _1011_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Mission WHERE id='1011.0')");
				if(((long)_1011_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Mission(id, time_limit, mission_gold, mission_EXP) VALUES (1011, 500, 600, 300)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Mission SET id=1011, time_limit=500, mission_gold=600, mission_EXP=300 WHERE id='1011.0'");
				}
				YxQueryResult _1012_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Mission WHERE id='1012.0')");
				if(((long)_1012_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Mission(id, time_limit, mission_gold, mission_EXP) VALUES (1012, 510, 640, 320)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Mission SET id=1012, time_limit=510, mission_gold=640, mission_EXP=320 WHERE id='1012.0'");
				}
				YxQueryResult _1013_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Mission WHERE id='1013.0')");
				if(((long)_1013_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Mission(id, time_limit, mission_gold, mission_EXP) VALUES (1013, 520, 680, 340)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Mission SET id=1013, time_limit=520, mission_gold=680, mission_EXP=340 WHERE id='1013.0'");
				}
				YxQueryResult _1014_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Mission WHERE id='1014.0')");
				if(((long)_1014_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Mission(id, time_limit, mission_gold, mission_EXP) VALUES (1014, 530, 720, 360)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Mission SET id=1014, time_limit=530, mission_gold=720, mission_EXP=360 WHERE id='1014.0'");
				}
				YxQueryResult _1015_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Mission WHERE id='1015.0')");
				if(((long)_1015_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Mission(id, time_limit, mission_gold, mission_EXP) VALUES (1015, 540, 960, 380)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Mission SET id=1015, time_limit=540, mission_gold=960, mission_EXP=380 WHERE id='1015.0'");
				}
				YxQueryResult _1016_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Mission WHERE id='1016.0')");
				if(((long)_1016_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Mission(id, time_limit, mission_gold, mission_EXP) VALUES (1016, 550, 1200, 400)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Mission SET id=1016, time_limit=550, mission_gold=1200, mission_EXP=400 WHERE id='1016.0'");
				}
				YxQueryResult _1017_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Mission WHERE id='1017.0')");
				if(((long)_1017_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Mission(id, time_limit, mission_gold, mission_EXP) VALUES (1017, 560, 1340, 420)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Mission SET id=1017, time_limit=560, mission_gold=1340, mission_EXP=420 WHERE id='1017.0'");
				}
				YxQueryResult _1018_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Mission WHERE id='1018.0')");
				if(((long)_1018_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Mission(id, time_limit, mission_gold, mission_EXP) VALUES (1018, 570, 1480, 440)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Mission SET id=1018, time_limit=570, mission_gold=1480, mission_EXP=440 WHERE id='1018.0'");
				}
				YxQueryResult _1019_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Mission WHERE id='1019.0')");
				if(((long)_1019_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Mission(id, time_limit, mission_gold, mission_EXP) VALUES (1019, 580, 1620, 460)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Mission SET id=1019, time_limit=580, mission_gold=1620, mission_EXP=460 WHERE id='1019.0'");
				}
				// id 1020 carries time_limit 590, the last value of the 400 + 10 × (id − 1001)
				// pattern.
				YxQueryResult _1020_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Mission WHERE id='1020.0')");
				if(((long)_1020_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Mission(id, time_limit, mission_gold, mission_EXP) VALUES (1020, 590, 1800, 480)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Mission SET id=1020, time_limit=590, mission_gold=1800, mission_EXP=480 WHERE id='1020.0'");
				}
				// The 2001 to 2004 range follows directly after 1020, with time_limit 999 in both
				// the REPLACE and the UPDATE.
				YxQueryResult _2001_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Mission WHERE id='2001.0')");
				if(((long)_2001_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Mission(id, time_limit, mission_gold, mission_EXP) VALUES (2001, 999, 450, 240)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Mission SET id=2001, time_limit=999, mission_gold=450, mission_EXP=240 WHERE id='2001.0'");
				}
				YxQueryResult _2002_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Mission WHERE id='2002.0')");
				if(((long)_2002_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Mission(id, time_limit, mission_gold, mission_EXP) VALUES (2002, 999, 840, 480)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Mission SET id=2002, time_limit=999, mission_gold=840, mission_EXP=480 WHERE id='2002.0'");
				}
				YxQueryResult _2003_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Mission WHERE id='2003.0')");
				if(((long)_2003_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Mission(id, time_limit, mission_gold, mission_EXP) VALUES (2003, 999, 1800, 720)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Mission SET id=2003, time_limit=999, mission_gold=1800, mission_EXP=720 WHERE id='2003.0'");
				}
				// id 2004 is the last Mission row. Gold 3240 and EXP 960 must match the seed
				// object.
				YxQueryResult _2004_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Mission WHERE id='2004.0')");
				if(((long)_2004_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Mission(id, time_limit, mission_gold, mission_EXP) VALUES (2004, 999, 3240, 960)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Mission SET id=2004, time_limit=999, mission_gold=3240, mission_EXP=960 WHERE id='2004.0'");
				}
				// Commits the Mission transaction opened by "begin".
				_SqliteHelper.ExecuteNonQuery("end");
            }

            // MonsterData holds 25 rows keyed by numeric id, each with a name string and three
            // integer stats.
            if (!sqliteHelper.IsTableExist<MonsterData>())
            {
                // The refresh branch names the columns id, name, mon_hp, mon_atk and mon_gold, so
                // these must be the columns this call creates.
                sqliteHelper.CreateTable<MonsterData>();
                List<MonsterData> newDatas = new List<MonsterData>();
                MonsterData data = null;
                data = new MonsterData();
                // ids come in groups of three. In 1011 to 1013 the group shares a name while
                // mon_hp, mon_atk and mon_gold rise: 5/6/10, 20/30/20, 40/55/30. Groups 1031 to
                // 1033 and 1061 to 1063 repeat these numbers, except that their first row has
                // mon_hp 3 instead of 5.
                data.id = 1011;
                data.name = "Mon_mushroom_01";
                data.mon_hp = 5;
                data.mon_atk = 6;
                data.mon_gold = 10;
                newDatas.Add(data);
                data = new MonsterData();
                data.id = 1012;
                data.name = "Mon_mushroom_01";
                data.mon_hp = 20;
                data.mon_atk = 30;
                data.mon_gold = 20;
                newDatas.Add(data);
                data = new MonsterData();
                data.id = 1013;
                data.name = "Mon_mushroom_01";
                data.mon_hp = 40;
                data.mon_atk = 55;
                data.mon_gold = 30;
                newDatas.Add(data);
                data = new MonsterData();
                // The 1021 to 1023 group uses 5/9/10, 25/36/20 and 50/63/30, a higher mon_atk than
                // the 1011 group at each step.
                data.id = 1021;
                data.name = "Mon_kela_01";
                data.mon_hp = 5;
                data.mon_atk = 9;
                data.mon_gold = 10;
                newDatas.Add(data);
                data = new MonsterData();
                data.id = 1022;
                data.name = "Mon_kela_01";
                data.mon_hp = 25;
                data.mon_atk = 36;
                data.mon_gold = 20;
                newDatas.Add(data);
                data = new MonsterData();
                data.id = 1023;
                data.name = "Mon_kela_01";
                data.mon_hp = 50;
                data.mon_atk = 63;
                data.mon_gold = 30;
                newDatas.Add(data);
                data = new MonsterData();
                // The 1031 group differs from 1011 only in its first mon_hp, 3 instead of 5. The
                // name also differs, so name and stats together still separate the groups.
                data.id = 1031;
                data.name = "Mon_flower_01";
                data.mon_hp = 3;
                data.mon_atk = 6;
                data.mon_gold = 10;
                newDatas.Add(data);
                data = new MonsterData();
                data.id = 1032;
                data.name = "Mon_flower_01";
                data.mon_hp = 20;
                data.mon_atk = 30;
                data.mon_gold = 20;
                newDatas.Add(data);
                data = new MonsterData();
                data.id = 1033;
                data.name = "Mon_flower_01";
                data.mon_hp = 40;
                data.mon_atk = 55;
                data.mon_gold = 30;
                newDatas.Add(data);
                data = new MonsterData();
                // 1061 to 1063 copy the 1031 group's numbers exactly; only id and name distinguish
                // them.
                data.id = 1061;
                data.name = "Mon_dragon_01";
                data.mon_hp = 3;
                data.mon_atk = 6;
                data.mon_gold = 10;
                newDatas.Add(data);
                data = new MonsterData();
                data.id = 1062;
                data.name = "Mon_dragon_01";
                data.mon_hp = 20;
                data.mon_atk = 30;
                data.mon_gold = 20;
                newDatas.Add(data);
                data = new MonsterData();
                data.id = 1063;
                data.name = "Mon_dragon_01";
                data.mon_hp = 40;
                data.mon_atk = 55;
                data.mon_gold = 30;
                newDatas.Add(data);
                data = new MonsterData();
                // The list is not in id order: 1071 to 1073 come before 1041 to 1043. List order
                // only sets the order in which BulkInsert receives the rows, not their keys.
                data.id = 1071;
                data.name = "Mon_mushroom_02";
                data.mon_hp = 5;
                data.mon_atk = 9;
                data.mon_gold = 10;
                newDatas.Add(data);
                data = new MonsterData();
                data.id = 1072;
                data.name = "Mon_mushroom_02";
                data.mon_hp = 25;
                data.mon_atk = 36;
                data.mon_gold = 20;
                newDatas.Add(data);
                data = new MonsterData();
                // id 1073 has mon_hp 30, where the otherwise matching 1023 and 1043 have 50. The
                // refresh SQL for 1073 carries the same 30.
                data.id = 1073;
                data.name = "Mon_mushroom_02";
                data.mon_hp = 30;
                data.mon_atk = 63;
                data.mon_gold = 30;
                newDatas.Add(data);
                data = new MonsterData();
                // 1041 to 1043 repeat the 1021 group's numbers (5/9/10, 25/36/20, 50/63/30) under
                // a different name.
                data.id = 1041;
                data.name = "Mon_kela_02";
                data.mon_hp = 5;
                data.mon_atk = 9;
                data.mon_gold = 10;
                newDatas.Add(data);
                data = new MonsterData();
                data.id = 1042;
                data.name = "Mon_kela_02";
                data.mon_hp = 25;
                data.mon_atk = 36;
                data.mon_gold = 20;
                newDatas.Add(data);
                data = new MonsterData();
                data.id = 1043;
                data.name = "Mon_kela_02";
                data.mon_hp = 50;
                data.mon_atk = 63;
                data.mon_gold = 30;
                newDatas.Add(data);
                data = new MonsterData();
                // 1051 to 1053 have much larger stats than the other groups: mon_hp 580, 590, 600
                // and mon_atk 2190, 2310, 2430, rising by 10 and 120. mon_gold stays at 10, 20, 30
                // like the rest.
                data.id = 1051;
                data.name = "Mon_Dragon_02";
                data.mon_hp = 580;
                data.mon_atk = 2190;
                data.mon_gold = 10;
                newDatas.Add(data);
                data = new MonsterData();
                data.id = 1052;
                data.name = "Mon_Dragon_02";
                data.mon_hp = 590;
                data.mon_atk = 2310;
                data.mon_gold = 20;
                newDatas.Add(data);
                data = new MonsterData();
                data.id = 1053;
                data.name = "Mon_Dragon_02";
                data.mon_hp = 600;
                data.mon_atk = 2430;
                data.mon_gold = 30;
                newDatas.Add(data);
                data = new MonsterData();
                // ids 10001 to 10004 all have mon_gold 0, with mon_hp rising 64, 220, 450, 720.
                // 10001 reuses a name already carried by 1021 to 1023, so a name alone does not
                // identify a row.
                data.id = 10001;
                data.name = "Mon_kela_01";
                data.mon_hp = 64;
                data.mon_atk = 30;
                data.mon_gold = 0;
                newDatas.Add(data);
                data = new MonsterData();
                data.id = 10002;
                data.name = "Mon_Turtle_01";
                data.mon_hp = 220;
                data.mon_atk = 50;
                data.mon_gold = 0;
                newDatas.Add(data);
                data = new MonsterData();
                data.id = 10003;
                data.name = "Mon_Turtle_02";
                data.mon_hp = 450;
                data.mon_atk = 80;
                data.mon_gold = 0;
                newDatas.Add(data);
                data = new MonsterData();
                data.id = 10004;
                data.name = "Mon_boss4";
                data.mon_hp = 720;
                data.mon_atk = 120;
                data.mon_gold = 0;
                newDatas.Add(data);
                // Inserts all 25 monsters in list order into the freshly created table.
                sqliteHelper.BulkInsert(newDatas, typeof(MonsterData));
            }
            else if ((!sqliteHelper.IsTableExist<DbInfo>()) || int.Parse(sqliteHelper.SelectAll<DbInfo>()[0].value) < GetVersion())
            {
				// Same downcast as in the other refresh branches; a non-YxSqliteOrmHelper argument
				// fails here only when MonsterData exists and the version is stale.
				YxSqliteHelper _SqliteHelper = ((YxSqliteOrmHelper)sqliteHelper).sqliteHelper;
				// Opens the MonsterData transaction, which covers 50 statements.
				_SqliteHelper.ExecuteNonQuery("begin");
				// MonsterData keys follow the same '1011.0' text form as the other numeric tables.
				YxQueryResult _1011_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM MonsterData WHERE id='1011.0')");
				if(((long)_1011_10.Rows[0][0])==0)
				{
					// The name is a single-quoted SQL string literal built into the statement
					// text. A name containing a single quote would need that quote doubled for the
					// statement to parse.
					_SqliteHelper.ExecuteQuery("REPLACE INTO MonsterData(id, name, mon_hp, mon_atk, mon_gold) VALUES (1011, 'Mon_mushroom_01', 5, 6, 10)");
				}
				else
				{
					// The UPDATE rewrites name as well as the stats. Renaming a monster therefore
					// means changing this literal, the REPLACE literal above and the seed object
					// together.
					_SqliteHelper.ExecuteQuery("UPDATE MonsterData SET id=1011, name='Mon_mushroom_01', mon_hp=5, mon_atk=6, mon_gold=10 WHERE id='1011.0'");
				}
				YxQueryResult _1012_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM MonsterData WHERE id='1012.0')");
				if(((long)_1012_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO MonsterData(id, name, mon_hp, mon_atk, mon_gold) VALUES (1012, 'Mon_mushroom_01', 20, 30, 20)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE MonsterData SET id=1012, name='Mon_mushroom_01', mon_hp=20, mon_atk=30, mon_gold=20 WHERE id='1012.0'");
				}
				YxQueryResult _1013_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM MonsterData WHERE id='1013.0')");
				if(((long)_1013_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO MonsterData(id, name, mon_hp, mon_atk, mon_gold) VALUES (1013, 'Mon_mushroom_01', 40, 55, 30)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE MonsterData SET id=1013, name='Mon_mushroom_01', mon_hp=40, mon_atk=55, mon_gold=30 WHERE id='1013.0'");
				}
				YxQueryResult _1021_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM MonsterData WHERE id='1021.0')");
				if(((long)_1021_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO MonsterData(id, name, mon_hp, mon_atk, mon_gold) VALUES (1021, 'Mon_kela_01', 5, 9, 10)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE MonsterData SET id=1021, name='Mon_kela_01', mon_hp=5, mon_atk=9, mon_gold=10 WHERE id='1021.0'");
				}
				YxQueryResult _1022_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM MonsterData WHERE id='1022.0')");
				if(((long)_1022_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO MonsterData(id, name, mon_hp, mon_atk, mon_gold) VALUES (1022, 'Mon_kela_01', 25, 36, 20)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE MonsterData SET id=1022, name='Mon_kela_01', mon_hp=25, mon_atk=36, mon_gold=20 WHERE id='1022.0'");
				}
				YxQueryResult _1023_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM MonsterData WHERE id='1023.0')");
				if(((long)_1023_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO MonsterData(id, name, mon_hp, mon_atk, mon_gold) VALUES (1023, 'Mon_kela_01', 50, 63, 30)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE MonsterData SET id=1023, name='Mon_kela_01', mon_hp=50, mon_atk=63, mon_gold=30 WHERE id='1023.0'");
				}
				YxQueryResult _1031_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM MonsterData WHERE id='1031.0')");
				if(((long)_1031_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO MonsterData(id, name, mon_hp, mon_atk, mon_gold) VALUES (1031, 'Mon_flower_01', 3, 6, 10)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE MonsterData SET id=1031, name='Mon_flower_01', mon_hp=3, mon_atk=6, mon_gold=10 WHERE id='1031.0'");
				}
				YxQueryResult _1032_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM MonsterData WHERE id='1032.0')");
				if(((long)_1032_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO MonsterData(id, name, mon_hp, mon_atk, mon_gold) VALUES (1032, 'Mon_flower_01', 20, 30, 20)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE MonsterData SET id=1032, name='Mon_flower_01', mon_hp=20, mon_atk=30, mon_gold=20 WHERE id='1032.0'");
				}
				YxQueryResult _1033_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM MonsterData WHERE id='1033.0')");
				if(((long)_1033_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO MonsterData(id, name, mon_hp, mon_atk, mon_gold) VALUES (1033, 'Mon_flower_01', 40, 55, 30)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE MonsterData SET id=1033, name='Mon_flower_01', mon_hp=40, mon_atk=55, mon_gold=30 WHERE id='1033.0'");
				}
				// 1061 shares the 3/6/10 numbers with 1031 but has its own key and pair, so
				// changing one group's numbers leaves the other unchanged.
				YxQueryResult _1061_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM MonsterData WHERE id='1061.0')");
				if(((long)_1061_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO MonsterData(id, name, mon_hp, mon_atk, mon_gold) VALUES (1061, 'Mon_dragon_01', 3, 6, 10)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE MonsterData SET id=1061, name='Mon_dragon_01', mon_hp=3, mon_atk=6, mon_gold=10 WHERE id='1061.0'");
				}
				YxQueryResult _1062_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM MonsterData WHERE id='1062.0')");
				if(((long)_1062_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO MonsterData(id, name, mon_hp, mon_atk, mon_gold) VALUES (1062, 'Mon_dragon_01', 20, 30, 20)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE MonsterData SET id=1062, name='Mon_dragon_01', mon_hp=20, mon_atk=30, mon_gold=20 WHERE id='1062.0'");
				}
				YxQueryResult _1063_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM MonsterData WHERE id='1063.0')");
				if(((long)_1063_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO MonsterData(id, name, mon_hp, mon_atk, mon_gold) VALUES (1063, 'Mon_dragon_01', 40, 55, 30)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE MonsterData SET id=1063, name='Mon_dragon_01', mon_hp=40, mon_atk=55, mon_gold=30 WHERE id='1063.0'");
				}
				YxQueryResult _1071_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM MonsterData WHERE id='1071.0')");
				if(((long)_1071_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO MonsterData(id, name, mon_hp, mon_atk, mon_gold) VALUES (1071, 'Mon_mushroom_02', 5, 9, 10)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE MonsterData SET id=1071, name='Mon_mushroom_02', mon_hp=5, mon_atk=9, mon_gold=10 WHERE id='1071.0'");
				}
				YxQueryResult _1072_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM MonsterData WHERE id='1072.0')");
				if(((long)_1072_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO MonsterData(id, name, mon_hp, mon_atk, mon_gold) VALUES (1072, 'Mon_mushroom_02', 25, 36, 20)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE MonsterData SET id=1072, name='Mon_mushroom_02', mon_hp=25, mon_atk=36, mon_gold=20 WHERE id='1072.0'");
				}
				YxQueryResult _1073_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM MonsterData WHERE id='1073.0')");
				if(((long)_1073_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO MonsterData(id, name, mon_hp, mon_atk, mon_gold) VALUES (1073, 'Mon_mushroom_02', 30, 63, 30)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE MonsterData SET id=1073, name='Mon_mushroom_02', mon_hp=30, mon_atk=63, mon_gold=30 WHERE id='1073.0'");
				}
				// The refresh visits ids in the same order as the seed list, 1071 to 1073 before
				// 1041 to 1043. Each pair works on its own key, so this order does not change the
				// result.
				YxQueryResult _1041_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM MonsterData WHERE id='1041.0')");
				if(((long)_1041_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO MonsterData(id, name, mon_hp, mon_atk, mon_gold) VALUES (1041, 'Mon_kela_02', 5, 9, 10)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE MonsterData SET id=1041, name='Mon_kela_02', mon_hp=5, mon_atk=9, mon_gold=10 WHERE id='1041.0'");
				}
				YxQueryResult _1042_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM MonsterData WHERE id='1042.0')");
				if(((long)_1042_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO MonsterData(id, name, mon_hp, mon_atk, mon_gold) VALUES (1042, 'Mon_kela_02', 25, 36, 20)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE MonsterData SET id=1042, name='Mon_kela_02', mon_hp=25, mon_atk=36, mon_gold=20 WHERE id='1042.0'");
				}
				YxQueryResult _1043_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM MonsterData WHERE id='1043.0')");
				if(((long)_1043_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO MonsterData(id, name, mon_hp, mon_atk, mon_gold) VALUES (1043, 'Mon_kela_02', 50, 63, 30)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE MonsterData SET id=1043, name='Mon_kela_02', mon_hp=50, mon_atk=63, mon_gold=30 WHERE id='1043.0'");
				}
				// The 1051 row's values (580, 2190, 10) are written as integer literals, the same
				// as in its seed object.
				YxQueryResult _1051_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM MonsterData WHERE id='1051.0')");
				if(((long)_1051_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO MonsterData(id, name, mon_hp, mon_atk, mon_gold) VALUES (1051, 'Mon_Dragon_02', 580, 2190, 10)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE MonsterData SET id=1051, name='Mon_Dragon_02', mon_hp=580, mon_atk=2190, mon_gold=10 WHERE id='1051.0'");
				}
				YxQueryResult _1052_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM MonsterData WHERE id='1052.0')");
				if(((long)_1052_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO MonsterData(id, name, mon_hp, mon_atk, mon_gold) VALUES (1052, 'Mon_Dragon_02', 590, 2310, 20)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE MonsterData SET id=1052, name='Mon_Dragon_02', mon_hp=590, mon_atk=2310, mon_gold=20 WHERE id='1052.0'");
				}
				YxQueryResult _1053_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM MonsterData WHERE id='1053.0')");
				if(((long)_1053_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO MonsterData(id, name, mon_hp, mon_atk, mon_gold) VALUES (1053, 'Mon_Dragon_02', 600, 2430, 30)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE MonsterData SET id=1053, name='Mon_Dragon_02', mon_hp=600, mon_atk=2430, mon_gold=30 WHERE id='1053.0'");
				}
				// Starts the 10001 to 10004 range. mon_gold is the literal 0 in both the REPLACE
				// and the UPDATE.
				YxQueryResult _10001_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM MonsterData WHERE id='10001.0')");
				if(((long)_10001_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO MonsterData(id, name, mon_hp, mon_atk, mon_gold) VALUES (10001, 'Mon_kela_01', 64, 30, 0)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE MonsterData SET id=10001, name='Mon_kela_01', mon_hp=64, mon_atk=30, mon_gold=0 WHERE id='10001.0'");
				}
				YxQueryResult _10002_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM MonsterData WHERE id='10002.0')");
				if(((long)_10002_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO MonsterData(id, name, mon_hp, mon_atk, mon_gold) VALUES (10002, 'Mon_Turtle_01', 220, 50, 0)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE MonsterData SET id=10002, name='Mon_Turtle_01', mon_hp=220, mon_atk=50, mon_gold=0 WHERE id='10002.0'");
				}
				YxQueryResult _10003_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM MonsterData WHERE id='10003.0')");
				if(((long)_10003_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO MonsterData(id, name, mon_hp, mon_atk, mon_gold) VALUES (10003, 'Mon_Turtle_02', 450, 80, 0)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE MonsterData SET id=10003, name='Mon_Turtle_02', mon_hp=450, mon_atk=80, mon_gold=0 WHERE id='10003.0'");
				}
				// id 10004 is the last monster: 720 / 120 / 0.
				YxQueryResult _10004_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM MonsterData WHERE id='10004.0')");
				if(((long)_10004_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO MonsterData(id, name, mon_hp, mon_atk, mon_gold) VALUES (10004, 'Mon_boss4', 720, 120, 0)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE MonsterData SET id=10004, name='Mon_boss4', mon_hp=720, mon_atk=120, mon_gold=0 WHERE id='10004.0'");
				}
				// Commits the MonsterData transaction.
				_SqliteHelper.ExecuteNonQuery("end");
            }

            // Daily rows use string ids Day_01 to Day_07, and every row carries the same string in
            // reward_id and icon.
            if (!sqliteHelper.IsTableExist<Daily>())
            {
                // The refresh branch writes id, reward_id, icon and reward_num by name, and both
                // string columns are quoted in its SQL.
                sqliteHelper.CreateTable<Daily>();
                List<Daily> newDatas = new List<Daily>();
                Daily data = null;
                data = new Daily();
                // The id is a string here, unlike the numeric keys of the earlier tables. The
                // refresh compares it without the '.0' suffix.
                data.id = "Day_01";
                data.reward_id = "coin";
                data.icon = "coin";
                // reward_num rises in steps of 30 from Day_01 to Day_05 (180, 210, 240, 270, 300),
                // then by 50 to 350 and 400.
                data.reward_num = 180;
                newDatas.Add(data);
                data = new Daily();
                data.id = "Day_02";
                // Day_02 is the only row among the first six whose reward_id and icon differ from
                // those of its neighbours, while its reward_num still follows the +30 step.
                data.reward_id = "attackgift";
                data.icon = "attackgift";
                data.reward_num = 210;
                newDatas.Add(data);
                data = new Daily();
                data.id = "Day_03";
                data.reward_id = "coin";
                data.icon = "coin";
                data.reward_num = 240;
                newDatas.Add(data);
                data = new Daily();
                data.id = "Day_04";
                data.reward_id = "coin";
                data.icon = "coin";
                data.reward_num = 270;
                newDatas.Add(data);
                data = new Daily();
                data.id = "Day_05";
                data.reward_id = "coin";
                data.icon = "coin";
                data.reward_num = 300;
                newDatas.Add(data);
                data = new Daily();
                data.id = "Day_06";
                data.reward_id = "coin";
                data.icon = "coin";
                data.reward_num = 350;
                newDatas.Add(data);
                data = new Daily();
                data.id = "Day_07";
                // Day_07 is the last row, with reward_num 400.
                data.reward_id = "hat_04";
                data.icon = "hat_04";
                data.reward_num = 400;
                newDatas.Add(data);
                // Inserts the seven Daily rows into the newly created table.
                sqliteHelper.BulkInsert(newDatas, typeof(Daily));
            }
            else if ((!sqliteHelper.IsTableExist<DbInfo>()) || int.Parse(sqliteHelper.SelectAll<DbInfo>()[0].value) < GetVersion())
            {
				// Downcast for raw SQL, reached only when Daily already exists and the version
				// test passes.
				YxSqliteHelper _SqliteHelper = ((YxSqliteOrmHelper)sqliteHelper).sqliteHelper;
				// Opens the Daily transaction, which covers 14 statements.
				_SqliteHelper.ExecuteNonQuery("begin");
				// The key is matched against the exact string 'Day_01' with no numeric form
				// involved, so the check is a plain text comparison.
				YxQueryResult _Day_01_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Daily WHERE id='Day_01')");
				if(((long)_Day_01_10.Rows[0][0])==0)
				{
					// All three string columns are written as quoted literals, and reward_num is a
					// bare integer.
					_SqliteHelper.ExecuteQuery("REPLACE INTO Daily(id, reward_id, icon, reward_num) VALUES ('Day_01', 'coin', 'coin', 180)");
				}
				else
				{
					// The UPDATE sets id to the value it matched on, so the key stays the same and
					// only the other three columns can change.
					_SqliteHelper.ExecuteQuery("UPDATE Daily SET id='Day_01', reward_id='coin', icon='coin', reward_num=180 WHERE id='Day_01'");
				}
				YxQueryResult _Day_02_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Daily WHERE id='Day_02')");
				if(((long)_Day_02_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Daily(id, reward_id, icon, reward_num) VALUES ('Day_02', 'attackgift', 'attackgift', 210)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Daily SET id='Day_02', reward_id='attackgift', icon='attackgift', reward_num=210 WHERE id='Day_02'");
				}
				YxQueryResult _Day_03_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Daily WHERE id='Day_03')");
				if(((long)_Day_03_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Daily(id, reward_id, icon, reward_num) VALUES ('Day_03', 'coin', 'coin', 240)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Daily SET id='Day_03', reward_id='coin', icon='coin', reward_num=240 WHERE id='Day_03'");
				}
				YxQueryResult _Day_04_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Daily WHERE id='Day_04')");
				if(((long)_Day_04_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Daily(id, reward_id, icon, reward_num) VALUES ('Day_04', 'coin', 'coin', 270)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Daily SET id='Day_04', reward_id='coin', icon='coin', reward_num=270 WHERE id='Day_04'");
				}
				YxQueryResult _Day_05_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Daily WHERE id='Day_05')");
				if(((long)_Day_05_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Daily(id, reward_id, icon, reward_num) VALUES ('Day_05', 'coin', 'coin', 300)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Daily SET id='Day_05', reward_id='coin', icon='coin', reward_num=300 WHERE id='Day_05'");
				}
				YxQueryResult _Day_06_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Daily WHERE id='Day_06')");
				if(((long)_Day_06_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Daily(id, reward_id, icon, reward_num) VALUES ('Day_06', 'coin', 'coin', 350)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Daily SET id='Day_06', reward_id='coin', icon='coin', reward_num=350 WHERE id='Day_06'");
				}
				YxQueryResult _Day_07_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Daily WHERE id='Day_07')");
				if(((long)_Day_07_10.Rows[0][0])==0)
				{
					// Day_07's literals must match the seed object, including reward_num 400.
					_SqliteHelper.ExecuteQuery("REPLACE INTO Daily(id, reward_id, icon, reward_num) VALUES ('Day_07', 'hat_04', 'hat_04', 400)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Daily SET id='Day_07', reward_id='hat_04', icon='hat_04', reward_num=400 WHERE id='Day_07'");
				}
				// Commits the Daily transaction.
				_SqliteHelper.ExecuteNonQuery("end");
            }

            // Trap has 4 rows, each with a numeric id, a trap_name string and a fractional
            // damage_hp.
            if (!sqliteHelper.IsTableExist<Trap>())
            {
                // The refresh SQL writes the columns id, trap_name and damage_hp, so those names
                // must match what this call creates.
                sqliteHelper.CreateTable<Trap>();
                List<Trap> newDatas = new List<Trap>();
                Trap data = null;
                data = new Trap();
                data.id = 1;
                data.trap_name = "Spike1";
                // 0.3f is the single-precision value nearest 0.3, not 0.3 exactly. The refresh SQL
                // states the same amount as the decimal text 0.3.
                data.damage_hp = 0.3f;
                newDatas.Add(data);
                data = new Trap();
                data.id = 2;
                data.trap_name = "Wood1";
                // Wood1 has the largest damage_hp, 0.5. The others are 0.3, 0.4 and 0.3, with two
                // rows sharing 0.3.
                data.damage_hp = 0.5f;
                newDatas.Add(data);
                data = new Trap();
                data.id = 3;
                data.trap_name = "Wood2";
                data.damage_hp = 0.4f;
                newDatas.Add(data);
                data = new Trap();
                data.id = 4;
                data.trap_name = "Bullet1";
                data.damage_hp = 0.3f;
                newDatas.Add(data);
                // Inserts the four traps.
                sqliteHelper.BulkInsert(newDatas, typeof(Trap));
            }
            else if ((!sqliteHelper.IsTableExist<DbInfo>()) || int.Parse(sqliteHelper.SelectAll<DbInfo>()[0].value) < GetVersion())
            {
				// Downcast for raw SQL, reached when Trap exists and a refresh is due.
				YxSqliteHelper _SqliteHelper = ((YxSqliteOrmHelper)sqliteHelper).sqliteHelper;
				// Opens the Trap transaction, which covers 8 statements.
				_SqliteHelper.ExecuteNonQuery("begin");
				// Trap keys use the '1.0' text form, subject to the same SQLite affinity rule as
				// the other numeric tables.
				YxQueryResult _1_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Trap WHERE id='1.0')");
				if(((long)_1_10.Rows[0][0])==0)
				{
					// damage_hp is written as a decimal literal, which SQLite reads as a real
					// number.
					_SqliteHelper.ExecuteQuery("REPLACE INTO Trap(id, trap_name, damage_hp) VALUES (1, 'Spike1', 0.3)");
				}
				else
				{
					// The UPDATE restores name and damage together, so either can be changed by
					// editing both statements of the pair.
					_SqliteHelper.ExecuteQuery("UPDATE Trap SET id=1, trap_name='Spike1', damage_hp=0.3 WHERE id='1.0'");
				}
				YxQueryResult _2_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Trap WHERE id='2.0')");
				if(((long)_2_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Trap(id, trap_name, damage_hp) VALUES (2, 'Wood1', 0.5)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Trap SET id=2, trap_name='Wood1', damage_hp=0.5 WHERE id='2.0'");
				}
				YxQueryResult _3_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Trap WHERE id='3.0')");
				if(((long)_3_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Trap(id, trap_name, damage_hp) VALUES (3, 'Wood2', 0.4)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Trap SET id=3, trap_name='Wood2', damage_hp=0.4 WHERE id='3.0'");
				}
				YxQueryResult _4_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Trap WHERE id='4.0')");
				if(((long)_4_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Trap(id, trap_name, damage_hp) VALUES (4, 'Bullet1', 0.3)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Trap SET id=4, trap_name='Bullet1', damage_hp=0.3 WHERE id='4.0'");
				}
				// Commits the Trap transaction.
				_SqliteHelper.ExecuteNonQuery("end");
            }

            // Fast has 20 rows, ids 1001 to 1020. In every row exactly one of fast_gold and
            // fast_diamond is non-zero.
            if (!sqliteHelper.IsTableExist<Fast>())
            {
                // The refresh SQL writes id, fast_gold and fast_diamond by name.
                sqliteHelper.CreateTable<Fast>();
                List<Fast> newDatas = new List<Fast>();
                Fast data = null;
                data = new Fast();
                data.id = 1001;
                // Row 1001 pairs gold 0 with diamond 1, and 1002 pairs gold 100 with diamond 0.
                // The two kinds alternate irregularly, so the pattern has to be read row by row.
                data.fast_gold = 0;
                data.fast_diamond = 1;
                newDatas.Add(data);
                data = new Fast();
                data.id = 1002;
                data.fast_gold = 100;
                data.fast_diamond = 0;
                newDatas.Add(data);
                data = new Fast();
                data.id = 1003;
                data.fast_gold = 0;
                data.fast_diamond = 2;
                newDatas.Add(data);
                data = new Fast();
                data.id = 1004;
                data.fast_gold = 200;
                data.fast_diamond = 0;
                newDatas.Add(data);
                data = new Fast();
                data.id = 1005;
                data.fast_gold = 300;
                data.fast_diamond = 0;
                newDatas.Add(data);
                data = new Fast();
                data.id = 1006;
                data.fast_gold = 0;
                data.fast_diamond = 3;
                newDatas.Add(data);
                data = new Fast();
                data.id = 1007;
                data.fast_gold = 400;
                data.fast_diamond = 0;
                newDatas.Add(data);
                data = new Fast();
                data.id = 1008;
                data.fast_gold = 0;
                data.fast_diamond = 4;
                newDatas.Add(data);
                data = new Fast();
                data.id = 1009;
                data.fast_gold = 0;
                data.fast_diamond = 3;
                newDatas.Add(data);
                data = new Fast();
                data.id = 1010;
                // Gold amounts do not rise monotonically: 1007 has 400 and 1010 has 260. The
                // diamond values, in id order, run 1, 2, 3, 4, 3, 4, 5, 5, 5.
                data.fast_gold = 260;
                data.fast_diamond = 0;
                newDatas.Add(data);
                data = new Fast();
                data.id = 1011;
                data.fast_gold = 300;
                data.fast_diamond = 0;
                newDatas.Add(data);
                data = new Fast();
                data.id = 1012;
                data.fast_gold = 0;
                data.fast_diamond = 4;
                newDatas.Add(data);
                data = new Fast();
                data.id = 1013;
                data.fast_gold = 360;
                data.fast_diamond = 0;
                newDatas.Add(data);
                data = new Fast();
                data.id = 1014;
                data.fast_gold = 420;
                data.fast_diamond = 0;
                newDatas.Add(data);
                data = new Fast();
                data.id = 1015;
                data.fast_gold = 0;
                data.fast_diamond = 5;
                newDatas.Add(data);
                data = new Fast();
                data.id = 1016;
                data.fast_gold = 500;
                data.fast_diamond = 0;
                newDatas.Add(data);
                data = new Fast();
                data.id = 1017;
                data.fast_gold = 600;
                data.fast_diamond = 0;
                newDatas.Add(data);
                data = new Fast();
                data.id = 1018;
                data.fast_gold = 0;
                data.fast_diamond = 5;
                newDatas.Add(data);
                data = new Fast();
                data.id = 1019;
                data.fast_gold = 700;
                data.fast_diamond = 0;
                newDatas.Add(data);
                data = new Fast();
                data.id = 1020;
                data.fast_gold = 0;
                data.fast_diamond = 5;
                newDatas.Add(data);
                // Inserts the 20 Fast rows into the newly created table.
                sqliteHelper.BulkInsert(newDatas, typeof(Fast));
            }
            else if ((!sqliteHelper.IsTableExist<DbInfo>()) || int.Parse(sqliteHelper.SelectAll<DbInfo>()[0].value) < GetVersion())
            {
				// Downcast for raw SQL, reached when Fast exists and the version test passes.
				YxSqliteHelper _SqliteHelper = ((YxSqliteOrmHelper)sqliteHelper).sqliteHelper;
				// Opens the Fast transaction, which covers 40 statements.
				_SqliteHelper.ExecuteNonQuery("begin");
				// Fast keys use the '1001.0' text form, like Mission's, and the same affinity rule
				// applies.
				YxQueryResult _1001_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Fast WHERE id='1001.0')");
				if(((long)_1001_10.Rows[0][0])==0)
				{
					// Both amount columns are always written, including the zero one, so a row
					// keeps exactly one non-zero amount after the write.
					_SqliteHelper.ExecuteQuery("REPLACE INTO Fast(id, fast_gold, fast_diamond) VALUES (1001, 0, 1)");
				}
				else
				{
					// The UPDATE resets both amounts, clearing any non-zero value in the column
					// that should be 0.
					_SqliteHelper.ExecuteQuery("UPDATE Fast SET id=1001, fast_gold=0, fast_diamond=1 WHERE id='1001.0'");
				}
				YxQueryResult _1002_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Fast WHERE id='1002.0')");
				if(((long)_1002_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Fast(id, fast_gold, fast_diamond) VALUES (1002, 100, 0)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Fast SET id=1002, fast_gold=100, fast_diamond=0 WHERE id='1002.0'");
				}
				YxQueryResult _1003_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Fast WHERE id='1003.0')");
				if(((long)_1003_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Fast(id, fast_gold, fast_diamond) VALUES (1003, 0, 2)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Fast SET id=1003, fast_gold=0, fast_diamond=2 WHERE id='1003.0'");
				}
				YxQueryResult _1004_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Fast WHERE id='1004.0')");
				if(((long)_1004_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Fast(id, fast_gold, fast_diamond) VALUES (1004, 200, 0)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Fast SET id=1004, fast_gold=200, fast_diamond=0 WHERE id='1004.0'");
				}
				YxQueryResult _1005_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Fast WHERE id='1005.0')");
				if(((long)_1005_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Fast(id, fast_gold, fast_diamond) VALUES (1005, 300, 0)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Fast SET id=1005, fast_gold=300, fast_diamond=0 WHERE id='1005.0'");
				}
				YxQueryResult _1006_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Fast WHERE id='1006.0')");
				if(((long)_1006_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Fast(id, fast_gold, fast_diamond) VALUES (1006, 0, 3)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Fast SET id=1006, fast_gold=0, fast_diamond=3 WHERE id='1006.0'");
				}
				YxQueryResult _1007_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Fast WHERE id='1007.0')");
				if(((long)_1007_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Fast(id, fast_gold, fast_diamond) VALUES (1007, 400, 0)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Fast SET id=1007, fast_gold=400, fast_diamond=0 WHERE id='1007.0'");
				}
				YxQueryResult _1008_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Fast WHERE id='1008.0')");
				if(((long)_1008_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Fast(id, fast_gold, fast_diamond) VALUES (1008, 0, 4)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Fast SET id=1008, fast_gold=0, fast_diamond=4 WHERE id='1008.0'");
				}
				YxQueryResult _1009_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Fast WHERE id='1009.0')");
				if(((long)_1009_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Fast(id, fast_gold, fast_diamond) VALUES (1009, 0, 3)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Fast SET id=1009, fast_gold=0, fast_diamond=3 WHERE id='1009.0'");
				}
				YxQueryResult _1010_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Fast WHERE id='1010.0')");
				if(((long)_1010_10.Rows[0][0])==0)
				{
					// id 1010 carries gold 260, lower than 1007's 400; this matches the seed row.
					_SqliteHelper.ExecuteQuery("REPLACE INTO Fast(id, fast_gold, fast_diamond) VALUES (1010, 260, 0)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Fast SET id=1010, fast_gold=260, fast_diamond=0 WHERE id='1010.0'");
				}
				YxQueryResult _1011_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Fast WHERE id='1011.0')");
				if(((long)_1011_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Fast(id, fast_gold, fast_diamond) VALUES (1011, 300, 0)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Fast SET id=1011, fast_gold=300, fast_diamond=0 WHERE id='1011.0'");
				}
				YxQueryResult _1012_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Fast WHERE id='1012.0')");
				if(((long)_1012_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Fast(id, fast_gold, fast_diamond) VALUES (1012, 0, 4)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Fast SET id=1012, fast_gold=0, fast_diamond=4 WHERE id='1012.0'");
				}
				YxQueryResult _1013_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Fast WHERE id='1013.0')");
				if(((long)_1013_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Fast(id, fast_gold, fast_diamond) VALUES (1013, 360, 0)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Fast SET id=1013, fast_gold=360, fast_diamond=0 WHERE id='1013.0'");
				}
				YxQueryResult _1014_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Fast WHERE id='1014.0')");
				if(((long)_1014_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Fast(id, fast_gold, fast_diamond) VALUES (1014, 420, 0)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Fast SET id=1014, fast_gold=420, fast_diamond=0 WHERE id='1014.0'");
				}
				YxQueryResult _1015_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Fast WHERE id='1015.0')");
				if(((long)_1015_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Fast(id, fast_gold, fast_diamond) VALUES (1015, 0, 5)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Fast SET id=1015, fast_gold=0, fast_diamond=5 WHERE id='1015.0'");
				}
				YxQueryResult _1016_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Fast WHERE id='1016.0')");
				if(((long)_1016_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Fast(id, fast_gold, fast_diamond) VALUES (1016, 500, 0)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Fast SET id=1016, fast_gold=500, fast_diamond=0 WHERE id='1016.0'");
				}
				YxQueryResult _1017_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Fast WHERE id='1017.0')");
				if(((long)_1017_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Fast(id, fast_gold, fast_diamond) VALUES (1017, 600, 0)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Fast SET id=1017, fast_gold=600, fast_diamond=0 WHERE id='1017.0'");
				}
				YxQueryResult _1018_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Fast WHERE id='1018.0')");
				if(((long)_1018_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Fast(id, fast_gold, fast_diamond) VALUES (1018, 0, 5)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Fast SET id=1018, fast_gold=0, fast_diamond=5 WHERE id='1018.0'");
				}
				YxQueryResult _1019_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Fast WHERE id='1019.0')");
				if(((long)_1019_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Fast(id, fast_gold, fast_diamond) VALUES (1019, 700, 0)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Fast SET id=1019, fast_gold=700, fast_diamond=0 WHERE id='1019.0'");
				}
				YxQueryResult _1020_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Fast WHERE id='1020.0')");
				if(((long)_1020_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Fast(id, fast_gold, fast_diamond) VALUES (1020, 0, 5)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Fast SET id=1020, fast_gold=0, fast_diamond=5 WHERE id='1020.0'");
				}
				// Commits the Fast transaction.
				_SqliteHelper.ExecuteNonQuery("end");
            }

            // Shop has 28 rows with ids 1 to 28 and eight columns. item_type splits them into five
            // runs: ids 1–2, 3–8, 9–16, 17–22 and 23–28.
            if (!sqliteHelper.IsTableExist<Shop>())
            {
                // The refresh SQL lists all eight columns by name, including count and desc, so
                // the created columns must carry those names.
                sqliteHelper.CreateTable<Shop>();
                List<Shop> newDatas = new List<Shop>();
                Shop data = null;
                data = new Shop();
                data.id = 1;
                data.item_type = 1;
                data.count = 1;
                // price_type takes the values 1, 2 and 3. Every item_type 4 row uses 3, and every
                // item_type 5 row uses 2.
                data.price = 150000;
                data.price_type = 1;
                data.desc = "Joker King";
                // list_order restarts at 1 inside each item_type run, so it orders entries within
                // a type rather than across the table. ids 1–2 use 1–2, ids 3–8 use 1–6, ids 9–16
                // use 1–8, and ids 17–22 and 23–28 each use 1–6.
                data.list_order = 1;
                // ifdelect is 0 for ids 1, 2 and 11 to 28, and 1 for ids 3 to 10.
                data.ifdelect = 0;
                newDatas.Add(data);
                data = new Shop();
                data.id = 2;
                data.item_type = 1;
                data.count = 1;
                data.price = 650;
                data.price_type = 2;
                data.desc = "Mr.Trump";
                data.list_order = 2;
                data.ifdelect = 0;
                newDatas.Add(data);
                data = new Shop();
                data.id = 3;
                data.item_type = 2;
                data.count = 1;
                data.price = 200;
                data.price_type = 1;
                data.desc = "";
                data.list_order = 1;
                data.ifdelect = 1;
                newDatas.Add(data);
                data = new Shop();
                data.id = 4;
                data.item_type = 2;
                data.count = 1;
                data.price = 1200;
                data.price_type = 1;
                data.desc = "";
                data.list_order = 2;
                data.ifdelect = 1;
                newDatas.Add(data);
                data = new Shop();
                data.id = 5;
                data.item_type = 2;
                data.count = 1;
                data.price = 3000;
                data.price_type = 1;
                data.desc = "";
                data.list_order = 3;
                data.ifdelect = 1;
                newDatas.Add(data);
                data = new Shop();
                data.id = 6;
                data.item_type = 2;
                data.count = 1;
                data.price = 50;
                data.price_type = 2;
                data.desc = "";
                data.list_order = 4;
                data.ifdelect = 1;
                newDatas.Add(data);
                data = new Shop();
                data.id = 7;
                data.item_type = 2;
                data.count = 1;
                data.price = 130;
                data.price_type = 2;
                data.desc = "";
                data.list_order = 5;
                data.ifdelect = 1;
                newDatas.Add(data);
                data = new Shop();
                data.id = 8;
                data.item_type = 2;
                data.count = 1;
                data.price = 300;
                data.price_type = 2;
                data.desc = "";
                data.list_order = 6;
                data.ifdelect = 1;
                newDatas.Add(data);
                data = new Shop();
                data.id = 9;
                data.item_type = 3;
                data.count = 1;
                data.price = 130;
                data.price_type = 2;
                // Only ids 1, 2, 9 and 10 have a non-empty desc.
                data.desc = "HP Recovery";
                data.list_order = 1;
                data.ifdelect = 1;
                newDatas.Add(data);
                data = new Shop();
                data.id = 10;
                data.item_type = 3;
                data.count = 1;
                data.price = 130;
                data.price_type = 2;
                data.desc = "Attack Count Recovery";
                data.list_order = 2;
                data.ifdelect = 1;
                newDatas.Add(data);
                data = new Shop();
                data.id = 11;
                data.item_type = 3;
                data.count = 1;
                data.price = 100;
                data.price_type = 1;
                data.desc = "";
                data.list_order = 3;
                data.ifdelect = 0;
                newDatas.Add(data);
                data = new Shop();
                data.id = 12;
                data.item_type = 3;
                // count varies within item_type 3. ids 12 and 15 carry 5 at price 50, ids 13 and
                // 16 carry 10 at price 130, and ids 11 and 14 carry 1 at price 100 with price_type
                // 1.
                data.count = 5;
                data.price = 50;
                data.price_type = 2;
                data.desc = "";
                data.list_order = 4;
                data.ifdelect = 0;
                newDatas.Add(data);
                data = new Shop();
                data.id = 13;
                data.item_type = 3;
                data.count = 10;
                data.price = 130;
                data.price_type = 2;
                data.desc = "";
                data.list_order = 5;
                data.ifdelect = 0;
                newDatas.Add(data);
                data = new Shop();
                data.id = 14;
                data.item_type = 3;
                data.count = 1;
                data.price = 100;
                data.price_type = 1;
                data.desc = "";
                data.list_order = 6;
                data.ifdelect = 0;
                newDatas.Add(data);
                data = new Shop();
                data.id = 15;
                data.item_type = 3;
                data.count = 5;
                data.price = 50;
                data.price_type = 2;
                data.desc = "";
                data.list_order = 7;
                data.ifdelect = 0;
                newDatas.Add(data);
                data = new Shop();
                data.id = 16;
                data.item_type = 3;
                data.count = 10;
                data.price = 130;
                data.price_type = 2;
                data.desc = "";
                data.list_order = 8;
                data.ifdelect = 0;
                newDatas.Add(data);
                data = new Shop();
                data.id = 17;
                data.item_type = 4;
                // item_type 4 rows pair count with price: 50 for 1, 130 for 4, 300 for 9, 650 for
                // 19, 1700 for 49 and 3500 for 99.
                data.count = 50;
                data.price = 1;
                data.price_type = 3;
                data.desc = "";
                data.list_order = 1;
                data.ifdelect = 0;
                newDatas.Add(data);
                data = new Shop();
                data.id = 18;
                data.item_type = 4;
                data.count = 130;
                data.price = 4;
                data.price_type = 3;
                data.desc = "";
                data.list_order = 2;
                data.ifdelect = 0;
                newDatas.Add(data);
                data = new Shop();
                data.id = 19;
                data.item_type = 4;
                data.count = 300;
                data.price = 9;
                data.price_type = 3;
                data.desc = "";
                data.list_order = 3;
                data.ifdelect = 0;
                newDatas.Add(data);
                data = new Shop();
                data.id = 20;
                data.item_type = 4;
                data.count = 650;
                data.price = 19;
                data.price_type = 3;
                data.desc = "";
                data.list_order = 4;
                data.ifdelect = 0;
                newDatas.Add(data);
                data = new Shop();
                data.id = 21;
                data.item_type = 4;
                data.count = 1700;
                data.price = 49;
                data.price_type = 3;
                data.desc = "";
                data.list_order = 5;
                data.ifdelect = 0;
                newDatas.Add(data);
                data = new Shop();
                data.id = 22;
                data.item_type = 4;
                data.count = 3500;
                data.price = 99;
                data.price_type = 3;
                data.desc = "";
                data.list_order = 6;
                data.ifdelect = 0;
                newDatas.Add(data);
                data = new Shop();
                data.id = 23;
                data.item_type = 5;
                // item_type 5 rows run from count 1000 at price 10 to count 100000 at price 300,
                // so price per unit of count falls from 10 / 1000 = 0.01 to 300 / 100000 = 0.003.
                data.count = 1000;
                data.price = 10;
                data.price_type = 2;
                data.desc = "";
                data.list_order = 1;
                data.ifdelect = 0;
                newDatas.Add(data);
                data = new Shop();
                data.id = 24;
                data.item_type = 5;
                data.count = 2000;
                data.price = 15;
                data.price_type = 2;
                data.desc = "";
                data.list_order = 2;
                data.ifdelect = 0;
                newDatas.Add(data);
                data = new Shop();
                data.id = 25;
                data.item_type = 5;
                data.count = 3000;
                data.price = 20;
                data.price_type = 2;
                data.desc = "";
                data.list_order = 3;
                data.ifdelect = 0;
                newDatas.Add(data);
                data = new Shop();
                data.id = 26;
                data.item_type = 5;
                data.count = 5000;
                data.price = 30;
                data.price_type = 2;
                data.desc = "";
                data.list_order = 4;
                data.ifdelect = 0;
                newDatas.Add(data);
                data = new Shop();
                data.id = 27;
                data.item_type = 5;
                data.count = 20000;
                data.price = 80;
                data.price_type = 2;
                data.desc = "";
                data.list_order = 5;
                data.ifdelect = 0;
                newDatas.Add(data);
                data = new Shop();
                data.id = 28;
                data.item_type = 5;
                data.count = 100000;
                data.price = 300;
                data.price_type = 2;
                data.desc = "";
                data.list_order = 6;
                data.ifdelect = 0;
                newDatas.Add(data);
                // Inserts the 28 Shop rows.
                sqliteHelper.BulkInsert(newDatas, typeof(Shop));
            }
            else if ((!sqliteHelper.IsTableExist<DbInfo>()) || int.Parse(sqliteHelper.SelectAll<DbInfo>()[0].value) < GetVersion())
            {
				// Downcast for raw SQL, reached when Shop exists and a refresh is due.
				YxSqliteHelper _SqliteHelper = ((YxSqliteOrmHelper)sqliteHelper).sqliteHelper;
				// Opens the Shop transaction, which covers 56 statements.
				_SqliteHelper.ExecuteNonQuery("begin");
				// Shop keys use the '1.0' text form.
				YxQueryResult _1_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Shop WHERE id='1.0')");
				if(((long)_1_10.Rows[0][0])==0)
				{
					// The VALUES list follows the column list position by position. Adding a Shop
					// column means extending the column list, the VALUES list and the UPDATE SET
					// list of every pair together.
					_SqliteHelper.ExecuteQuery("REPLACE INTO Shop(id, item_type, count, price, price_type, desc, list_order, ifdelect) VALUES (1, 1, 1, 150000, 1, 'Joker King', 1, 0)");
				}
				else
				{
					// The UPDATE rewrites all eight columns, so a changed list_order or ifdelect
					// in the database is reset to these values when the version is stale.
					_SqliteHelper.ExecuteQuery("UPDATE Shop SET id=1, item_type=1, count=1, price=150000, price_type=1, desc='Joker King', list_order=1, ifdelect=0 WHERE id='1.0'");
				}
				YxQueryResult _2_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Shop WHERE id='2.0')");
				if(((long)_2_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Shop(id, item_type, count, price, price_type, desc, list_order, ifdelect) VALUES (2, 1, 1, 650, 2, 'Mr.Trump', 2, 0)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Shop SET id=2, item_type=1, count=1, price=650, price_type=2, desc='Mr.Trump', list_order=2, ifdelect=0 WHERE id='2.0'");
				}
				YxQueryResult _3_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Shop WHERE id='3.0')");
				if(((long)_3_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Shop(id, item_type, count, price, price_type, desc, list_order, ifdelect) VALUES (3, 2, 1, 200, 1, '', 1, 1)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Shop SET id=3, item_type=2, count=1, price=200, price_type=1, desc='', list_order=1, ifdelect=1 WHERE id='3.0'");
				}
				YxQueryResult _4_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Shop WHERE id='4.0')");
				if(((long)_4_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Shop(id, item_type, count, price, price_type, desc, list_order, ifdelect) VALUES (4, 2, 1, 1200, 1, '', 2, 1)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Shop SET id=4, item_type=2, count=1, price=1200, price_type=1, desc='', list_order=2, ifdelect=1 WHERE id='4.0'");
				}
				YxQueryResult _5_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Shop WHERE id='5.0')");
				if(((long)_5_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Shop(id, item_type, count, price, price_type, desc, list_order, ifdelect) VALUES (5, 2, 1, 3000, 1, '', 3, 1)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Shop SET id=5, item_type=2, count=1, price=3000, price_type=1, desc='', list_order=3, ifdelect=1 WHERE id='5.0'");
				}
				YxQueryResult _6_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Shop WHERE id='6.0')");
				if(((long)_6_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Shop(id, item_type, count, price, price_type, desc, list_order, ifdelect) VALUES (6, 2, 1, 50, 2, '', 4, 1)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Shop SET id=6, item_type=2, count=1, price=50, price_type=2, desc='', list_order=4, ifdelect=1 WHERE id='6.0'");
				}
				YxQueryResult _7_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Shop WHERE id='7.0')");
				if(((long)_7_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Shop(id, item_type, count, price, price_type, desc, list_order, ifdelect) VALUES (7, 2, 1, 130, 2, '', 5, 1)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Shop SET id=7, item_type=2, count=1, price=130, price_type=2, desc='', list_order=5, ifdelect=1 WHERE id='7.0'");
				}
				YxQueryResult _8_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Shop WHERE id='8.0')");
				if(((long)_8_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Shop(id, item_type, count, price, price_type, desc, list_order, ifdelect) VALUES (8, 2, 1, 300, 2, '', 6, 1)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Shop SET id=8, item_type=2, count=1, price=300, price_type=2, desc='', list_order=6, ifdelect=1 WHERE id='8.0'");
				}
				YxQueryResult _9_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Shop WHERE id='9.0')");
				if(((long)_9_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Shop(id, item_type, count, price, price_type, desc, list_order, ifdelect) VALUES (9, 3, 1, 130, 2, 'HP Recovery', 1, 1)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Shop SET id=9, item_type=3, count=1, price=130, price_type=2, desc='HP Recovery', list_order=1, ifdelect=1 WHERE id='9.0'");
				}
				YxQueryResult _10_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Shop WHERE id='10.0')");
				if(((long)_10_10.Rows[0][0])==0)
				{
					// id 10's desc is a quoted literal containing spaces; only a single quote
					// inside it would need escaping.
					_SqliteHelper.ExecuteQuery("REPLACE INTO Shop(id, item_type, count, price, price_type, desc, list_order, ifdelect) VALUES (10, 3, 1, 130, 2, 'Attack Count Recovery', 2, 1)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Shop SET id=10, item_type=3, count=1, price=130, price_type=2, desc='Attack Count Recovery', list_order=2, ifdelect=1 WHERE id='10.0'");
				}
				YxQueryResult _11_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Shop WHERE id='11.0')");
				if(((long)_11_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Shop(id, item_type, count, price, price_type, desc, list_order, ifdelect) VALUES (11, 3, 1, 100, 1, '', 3, 0)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Shop SET id=11, item_type=3, count=1, price=100, price_type=1, desc='', list_order=3, ifdelect=0 WHERE id='11.0'");
				}
				YxQueryResult _12_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Shop WHERE id='12.0')");
				if(((long)_12_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Shop(id, item_type, count, price, price_type, desc, list_order, ifdelect) VALUES (12, 3, 5, 50, 2, '', 4, 0)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Shop SET id=12, item_type=3, count=5, price=50, price_type=2, desc='', list_order=4, ifdelect=0 WHERE id='12.0'");
				}
				YxQueryResult _13_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Shop WHERE id='13.0')");
				if(((long)_13_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Shop(id, item_type, count, price, price_type, desc, list_order, ifdelect) VALUES (13, 3, 10, 130, 2, '', 5, 0)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Shop SET id=13, item_type=3, count=10, price=130, price_type=2, desc='', list_order=5, ifdelect=0 WHERE id='13.0'");
				}
				YxQueryResult _14_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Shop WHERE id='14.0')");
				if(((long)_14_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Shop(id, item_type, count, price, price_type, desc, list_order, ifdelect) VALUES (14, 3, 1, 100, 1, '', 6, 0)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Shop SET id=14, item_type=3, count=1, price=100, price_type=1, desc='', list_order=6, ifdelect=0 WHERE id='14.0'");
				}
				YxQueryResult _15_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Shop WHERE id='15.0')");
				if(((long)_15_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Shop(id, item_type, count, price, price_type, desc, list_order, ifdelect) VALUES (15, 3, 5, 50, 2, '', 7, 0)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Shop SET id=15, item_type=3, count=5, price=50, price_type=2, desc='', list_order=7, ifdelect=0 WHERE id='15.0'");
				}
				YxQueryResult _16_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Shop WHERE id='16.0')");
				if(((long)_16_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Shop(id, item_type, count, price, price_type, desc, list_order, ifdelect) VALUES (16, 3, 10, 130, 2, '', 8, 0)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Shop SET id=16, item_type=3, count=10, price=130, price_type=2, desc='', list_order=8, ifdelect=0 WHERE id='16.0'");
				}
				YxQueryResult _17_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Shop WHERE id='17.0')");
				if(((long)_17_10.Rows[0][0])==0)
				{
					// id 17 opens the item_type 4 run, with price_type 3 and list_order back at 1.
					_SqliteHelper.ExecuteQuery("REPLACE INTO Shop(id, item_type, count, price, price_type, desc, list_order, ifdelect) VALUES (17, 4, 50, 1, 3, '', 1, 0)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Shop SET id=17, item_type=4, count=50, price=1, price_type=3, desc='', list_order=1, ifdelect=0 WHERE id='17.0'");
				}
				YxQueryResult _18_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Shop WHERE id='18.0')");
				if(((long)_18_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Shop(id, item_type, count, price, price_type, desc, list_order, ifdelect) VALUES (18, 4, 130, 4, 3, '', 2, 0)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Shop SET id=18, item_type=4, count=130, price=4, price_type=3, desc='', list_order=2, ifdelect=0 WHERE id='18.0'");
				}
				YxQueryResult _19_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Shop WHERE id='19.0')");
				if(((long)_19_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Shop(id, item_type, count, price, price_type, desc, list_order, ifdelect) VALUES (19, 4, 300, 9, 3, '', 3, 0)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Shop SET id=19, item_type=4, count=300, price=9, price_type=3, desc='', list_order=3, ifdelect=0 WHERE id='19.0'");
				}
				YxQueryResult _20_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Shop WHERE id='20.0')");
				if(((long)_20_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Shop(id, item_type, count, price, price_type, desc, list_order, ifdelect) VALUES (20, 4, 650, 19, 3, '', 4, 0)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Shop SET id=20, item_type=4, count=650, price=19, price_type=3, desc='', list_order=4, ifdelect=0 WHERE id='20.0'");
				}
				YxQueryResult _21_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Shop WHERE id='21.0')");
				if(((long)_21_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Shop(id, item_type, count, price, price_type, desc, list_order, ifdelect) VALUES (21, 4, 1700, 49, 3, '', 5, 0)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Shop SET id=21, item_type=4, count=1700, price=49, price_type=3, desc='', list_order=5, ifdelect=0 WHERE id='21.0'");
				}
				YxQueryResult _22_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Shop WHERE id='22.0')");
				if(((long)_22_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Shop(id, item_type, count, price, price_type, desc, list_order, ifdelect) VALUES (22, 4, 3500, 99, 3, '', 6, 0)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Shop SET id=22, item_type=4, count=3500, price=99, price_type=3, desc='', list_order=6, ifdelect=0 WHERE id='22.0'");
				}
				YxQueryResult _23_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Shop WHERE id='23.0')");
				if(((long)_23_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Shop(id, item_type, count, price, price_type, desc, list_order, ifdelect) VALUES (23, 5, 1000, 10, 2, '', 1, 0)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Shop SET id=23, item_type=5, count=1000, price=10, price_type=2, desc='', list_order=1, ifdelect=0 WHERE id='23.0'");
				}
				YxQueryResult _24_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Shop WHERE id='24.0')");
				if(((long)_24_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Shop(id, item_type, count, price, price_type, desc, list_order, ifdelect) VALUES (24, 5, 2000, 15, 2, '', 2, 0)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Shop SET id=24, item_type=5, count=2000, price=15, price_type=2, desc='', list_order=2, ifdelect=0 WHERE id='24.0'");
				}
				YxQueryResult _25_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Shop WHERE id='25.0')");
				if(((long)_25_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Shop(id, item_type, count, price, price_type, desc, list_order, ifdelect) VALUES (25, 5, 3000, 20, 2, '', 3, 0)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Shop SET id=25, item_type=5, count=3000, price=20, price_type=2, desc='', list_order=3, ifdelect=0 WHERE id='25.0'");
				}
				YxQueryResult _26_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Shop WHERE id='26.0')");
				if(((long)_26_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Shop(id, item_type, count, price, price_type, desc, list_order, ifdelect) VALUES (26, 5, 5000, 30, 2, '', 4, 0)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Shop SET id=26, item_type=5, count=5000, price=30, price_type=2, desc='', list_order=4, ifdelect=0 WHERE id='26.0'");
				}
				YxQueryResult _27_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Shop WHERE id='27.0')");
				if(((long)_27_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Shop(id, item_type, count, price, price_type, desc, list_order, ifdelect) VALUES (27, 5, 20000, 80, 2, '', 5, 0)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Shop SET id=27, item_type=5, count=20000, price=80, price_type=2, desc='', list_order=5, ifdelect=0 WHERE id='27.0'");
				}
				YxQueryResult _28_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Shop WHERE id='28.0')");
				if(((long)_28_10.Rows[0][0])==0)
				{
					// id 28 is the last Shop row: count 100000, price 300.
					_SqliteHelper.ExecuteQuery("REPLACE INTO Shop(id, item_type, count, price, price_type, desc, list_order, ifdelect) VALUES (28, 5, 100000, 300, 2, '', 6, 0)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Shop SET id=28, item_type=5, count=100000, price=300, price_type=2, desc='', list_order=6, ifdelect=0 WHERE id='28.0'");
				}
				// Commits the Shop transaction.
				_SqliteHelper.ExecuteNonQuery("end");
            }

            // Implicit is a key/value table with 16 rows, each holding a string id and a float
            // value.
            if (!sqliteHelper.IsTableExist<Implicit>())
            {
                // The refresh SQL writes only id and value.
                sqliteHelper.CreateTable<Implicit>();
                List<Implicit> newDatas = new List<Implicit>();
                Implicit data = null;
                data = new Implicit();
                // The string id is the key. Other code reading a setting looks it up by this exact
                // spelling, including case.
                data.id = "energySave";
                // Values are float literals such as 10f. The refresh SQL writes the same numbers
                // with a decimal point, for example 10.0, which SQLite reads as real rather than
                // integer.
                data.value = 10f;
                newDatas.Add(data);
                data = new Implicit();
                data.id = "energyRecover";
                data.value = 30f;
                newDatas.Add(data);
                data = new Implicit();
                data.id = "fastInitTime";
                data.value = 6f;
                newDatas.Add(data);
                data = new Implicit();
                data.id = "hpAdd";
                // 0.5 is the only fractional value, and it is exactly representable as both float
                // and double, so both paths store the same number.
                data.value = 0.5f;
                newDatas.Add(data);
                data = new Implicit();
                data.id = "atkCountAdd";
                data.value = 5f;
                newDatas.Add(data);
                data = new Implicit();
                data.id = "initialCoin";
                // 1000f is the largest value in this table and is an exact whole number in float.
                data.value = 1000f;
                newDatas.Add(data);
                data = new Implicit();
                data.id = "initialPotion1";
                data.value = 3f;
                newDatas.Add(data);
                data = new Implicit();
                data.id = "initialPotion2";
                data.value = 3f;
                newDatas.Add(data);
                data = new Implicit();
                data.id = "monReward";
                data.value = 5f;
                newDatas.Add(data);
                data = new Implicit();
                data.id = "levelDiamond1";
                data.value = 10f;
                newDatas.Add(data);
                data = new Implicit();
                data.id = "levelDiamond2";
                data.value = 15f;
                newDatas.Add(data);
                data = new Implicit();
                data.id = "levelDiamond3";
                data.value = 20f;
                newDatas.Add(data);
                data = new Implicit();
                data.id = "levelStar1";
                data.value = 3f;
                newDatas.Add(data);
                data = new Implicit();
                data.id = "levelStar2";
                data.value = 7f;
                newDatas.Add(data);
                data = new Implicit();
                data.id = "levelStar3";
                data.value = 15f;
                newDatas.Add(data);
                data = new Implicit();
                data.id = "ExpPrice";
                data.value = 4f;
                newDatas.Add(data);
                // Inserts the 16 Implicit rows.
                sqliteHelper.BulkInsert(newDatas, typeof(Implicit));
            }
            else if ((!sqliteHelper.IsTableExist<DbInfo>()) || int.Parse(sqliteHelper.SelectAll<DbInfo>()[0].value) < GetVersion())
            {
				// Downcast for raw SQL, reached when Implicit exists and the version test passes.
				YxSqliteHelper _SqliteHelper = ((YxSqliteOrmHelper)sqliteHelper).sqliteHelper;
				// Opens the Implicit transaction, which covers 32 statements.
				_SqliteHelper.ExecuteNonQuery("begin");
				// The key is compared as an exact string, the same way as in Daily.
				YxQueryResult _energySave_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Implicit WHERE id='energySave')");
				if(((long)_energySave_10.Rows[0][0])==0)
				{
					// The value is written as 10.0 so that the literal is real, matching the float
					// column in the seed object.
					_SqliteHelper.ExecuteQuery("REPLACE INTO Implicit(id, value) VALUES ('energySave', 10.0)");
				}
				else
				{
					// The UPDATE sets only value in practice, because id is set to the string it
					// matched.
					_SqliteHelper.ExecuteQuery("UPDATE Implicit SET id='energySave', value=10.0 WHERE id='energySave'");
				}
				YxQueryResult _energyRecover_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Implicit WHERE id='energyRecover')");
				if(((long)_energyRecover_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Implicit(id, value) VALUES ('energyRecover', 30.0)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Implicit SET id='energyRecover', value=30.0 WHERE id='energyRecover'");
				}
				YxQueryResult _fastInitTime_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Implicit WHERE id='fastInitTime')");
				if(((long)_fastInitTime_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Implicit(id, value) VALUES ('fastInitTime', 6.0)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Implicit SET id='fastInitTime', value=6.0 WHERE id='fastInitTime'");
				}
				YxQueryResult _hpAdd_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Implicit WHERE id='hpAdd')");
				if(((long)_hpAdd_10.Rows[0][0])==0)
				{
					// hpAdd is written as 0.5 in both statements of its pair.
					_SqliteHelper.ExecuteQuery("REPLACE INTO Implicit(id, value) VALUES ('hpAdd', 0.5)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Implicit SET id='hpAdd', value=0.5 WHERE id='hpAdd'");
				}
				YxQueryResult _atkCountAdd_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Implicit WHERE id='atkCountAdd')");
				if(((long)_atkCountAdd_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Implicit(id, value) VALUES ('atkCountAdd', 5.0)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Implicit SET id='atkCountAdd', value=5.0 WHERE id='atkCountAdd'");
				}
				YxQueryResult _initialCoin_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Implicit WHERE id='initialCoin')");
				if(((long)_initialCoin_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Implicit(id, value) VALUES ('initialCoin', 1000.0)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Implicit SET id='initialCoin', value=1000.0 WHERE id='initialCoin'");
				}
				YxQueryResult _initialPotion1_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Implicit WHERE id='initialPotion1')");
				if(((long)_initialPotion1_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Implicit(id, value) VALUES ('initialPotion1', 3.0)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Implicit SET id='initialPotion1', value=3.0 WHERE id='initialPotion1'");
				}
				YxQueryResult _initialPotion2_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Implicit WHERE id='initialPotion2')");
				if(((long)_initialPotion2_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Implicit(id, value) VALUES ('initialPotion2', 3.0)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Implicit SET id='initialPotion2', value=3.0 WHERE id='initialPotion2'");
				}
				YxQueryResult _monReward_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Implicit WHERE id='monReward')");
				if(((long)_monReward_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Implicit(id, value) VALUES ('monReward', 5.0)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Implicit SET id='monReward', value=5.0 WHERE id='monReward'");
				}
				YxQueryResult _levelDiamond1_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Implicit WHERE id='levelDiamond1')");
				if(((long)_levelDiamond1_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Implicit(id, value) VALUES ('levelDiamond1', 10.0)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Implicit SET id='levelDiamond1', value=10.0 WHERE id='levelDiamond1'");
				}
				YxQueryResult _levelDiamond2_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Implicit WHERE id='levelDiamond2')");
				if(((long)_levelDiamond2_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Implicit(id, value) VALUES ('levelDiamond2', 15.0)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Implicit SET id='levelDiamond2', value=15.0 WHERE id='levelDiamond2'");
				}
				YxQueryResult _levelDiamond3_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Implicit WHERE id='levelDiamond3')");
				if(((long)_levelDiamond3_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Implicit(id, value) VALUES ('levelDiamond3', 20.0)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Implicit SET id='levelDiamond3', value=20.0 WHERE id='levelDiamond3'");
				}
				YxQueryResult _levelStar1_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Implicit WHERE id='levelStar1')");
				if(((long)_levelStar1_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Implicit(id, value) VALUES ('levelStar1', 3.0)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Implicit SET id='levelStar1', value=3.0 WHERE id='levelStar1'");
				}
				YxQueryResult _levelStar2_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Implicit WHERE id='levelStar2')");
				if(((long)_levelStar2_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Implicit(id, value) VALUES ('levelStar2', 7.0)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Implicit SET id='levelStar2', value=7.0 WHERE id='levelStar2'");
				}
				YxQueryResult _levelStar3_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Implicit WHERE id='levelStar3')");
				if(((long)_levelStar3_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Implicit(id, value) VALUES ('levelStar3', 15.0)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Implicit SET id='levelStar3', value=15.0 WHERE id='levelStar3'");
				}
				YxQueryResult _ExpPrice_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM Implicit WHERE id='ExpPrice')");
				if(((long)_ExpPrice_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO Implicit(id, value) VALUES ('ExpPrice', 4.0)");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE Implicit SET id='ExpPrice', value=4.0 WHERE id='ExpPrice'");
				}
				// Commits the Implicit transaction.
				_SqliteHelper.ExecuteNonQuery("end");
            }

            // GameText maps three string ids to sentences.
            if (!sqliteHelper.IsTableExist<GameText>())
            {
                // The refresh SQL writes only id and text.
                sqliteHelper.CreateTable<GameText>();
                List<GameText> newDatas = new List<GameText>();
                GameText data = null;
                data = new GameText();
                data.id = "mariText";
                // Text values are embedded verbatim in the refresh SQL as single-quoted literals.
                // None of the three contains a single quote; any new text that does must have it
                // doubled in the SQL copies.
                data.text = "In order to save his princess,he picked up his hat and went on the journey.";
                newDatas.Add(data);
                data = new GameText();
                data.id = "jokerText";
                data.text = "In order to conquer the Las Vegas casino,He must win the first bucket of gold.";
                newDatas.Add(data);
                data = new GameText();
                data.id = "trumpText";
                data.text = "For making american great again.Collect some gold is just by the way.";
                newDatas.Add(data);
                // Inserts the three GameText rows.
                sqliteHelper.BulkInsert(newDatas, typeof(GameText));
            }
            else if ((!sqliteHelper.IsTableExist<DbInfo>()) || int.Parse(sqliteHelper.SelectAll<DbInfo>()[0].value) < GetVersion())
            {
				// Downcast for raw SQL, reached when GameText exists and a refresh is due.
				YxSqliteHelper _SqliteHelper = ((YxSqliteOrmHelper)sqliteHelper).sqliteHelper;
				// Opens the GameText transaction, which covers 6 statements.
				_SqliteHelper.ExecuteNonQuery("begin");
				// Keys are matched as exact strings.
				YxQueryResult _mariText_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM GameText WHERE id='mariText')");
				if(((long)_mariText_10.Rows[0][0])==0)
				{
					// The whole sentence, commas and periods included, sits inside one quoted
					// literal.
					_SqliteHelper.ExecuteQuery("REPLACE INTO GameText(id, text) VALUES ('mariText', 'In order to save his princess,he picked up his hat and went on the journey.')");
				}
				else
				{
					// The UPDATE replaces the full text, so editing a sentence means editing this
					// literal, the REPLACE literal and the seed object.
					_SqliteHelper.ExecuteQuery("UPDATE GameText SET id='mariText', text='In order to save his princess,he picked up his hat and went on the journey.' WHERE id='mariText'");
				}
				YxQueryResult _jokerText_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM GameText WHERE id='jokerText')");
				if(((long)_jokerText_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO GameText(id, text) VALUES ('jokerText', 'In order to conquer the Las Vegas casino,He must win the first bucket of gold.')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE GameText SET id='jokerText', text='In order to conquer the Las Vegas casino,He must win the first bucket of gold.' WHERE id='jokerText'");
				}
				YxQueryResult _trumpText_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM GameText WHERE id='trumpText')");
				if(((long)_trumpText_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO GameText(id, text) VALUES ('trumpText', 'For making american great again.Collect some gold is just by the way.')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE GameText SET id='trumpText', text='For making american great again.Collect some gold is just by the way.' WHERE id='trumpText'");
				}
				// Commits the GameText transaction.
				_SqliteHelper.ExecuteNonQuery("end");
            }

            // ScreenName has a single column, name. The seed list holds 91 entries; three names
            // appear twice, so there are 88 distinct values.
            if (!sqliteHelper.IsTableExist<ScreenName>())
            {
                // Only the name column is written by either path.
                sqliteHelper.CreateTable<ScreenName>();
                List<ScreenName> newDatas = new List<ScreenName>();
                ScreenName data = null;
                data = new ScreenName();
                // Rows carry no separate key; the refresh branch matches on the name itself.
                data.name = "Princess";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "PrettyinPink";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "SilverLady";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "Queenie";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "Moonbeam";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "Aquamarine";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "Aphrodite";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "TravelLust";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "Serenity";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "PeaceFairy";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "Diamante";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "BronzedIdol";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "Chyna White";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "Raveneyes";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "Turquoise";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "Crysweet";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "MegaFun";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "Silver";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "Blanca";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "Magnolia";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "Chantel";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "Diva";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "HannaH";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "Destiny";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "Opium";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "Selena1";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "Lotus";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "Polonia";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "WOW";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "SkullGal";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "PixieGurl";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "AnthraX";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "CrucifiX";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "PinkSugar";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "Scarface";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "GoldenSun";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "DarkAngel";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "Assassin";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "Soft Devil";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "iWoMan";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "Exodus";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "Brutal";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "Angus";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "Corbis";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "Hitch Hiker";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "dollface";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "ScreaM";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "Oblivion";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "Music2Luv";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "Sk8trGal";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "Sk8trchick";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "Silentsilver";
                newDatas.Add(data);
                data = new ScreenName();
                // Repeats a name already added a few entries earlier. Both copies are passed to
                // BulkInsert, and whether both are stored depends on the constraints
                // CreateTable<ScreenName>() put on the column.
                data.name = "ScreaM";
                newDatas.Add(data);
                data = new ScreenName();
                // Also a repeat of an earlier entry, handled the same way as the one just above.
                data.name = "Oblivion";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "Foxylady";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "Blueberry";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "Coral";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "Relic";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "Twister";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "Wild Born";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "Story Teller";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "Freak Show";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "Raging Again";
                newDatas.Add(data);
                data = new ScreenName();
                // Repeats the very first name in the list, so the list ends up holding it at both
                // ends.
                data.name = "Princess";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "Queen";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "Jacknife";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "Archon";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "Spawn";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "wakka102";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "Angel Charms";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "Angel Ribbons";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "Equinox";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "BioHazard";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "Hello Angel";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "Heritic_101";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "Pinkest Pink";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "IamStupid..Not";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "WOW skies";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "Pure Woman";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "BlaZe Star";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "Bewitch";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "Eternity";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "SOB";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "Pill Head";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "Rattle Snake";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "Maverick";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "Vanilla Sky";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "Cleopatra";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "OverKill";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "Petra";
                newDatas.Add(data);
                data = new ScreenName();
                data.name = "Steel";
                newDatas.Add(data);
                // Inserts all 91 entries, repeats included, in list order.
                sqliteHelper.BulkInsert(newDatas, typeof(ScreenName));
            }
            else if ((!sqliteHelper.IsTableExist<DbInfo>()) || int.Parse(sqliteHelper.SelectAll<DbInfo>()[0].value) < GetVersion())
            {
				// Downcast for raw SQL, reached when ScreenName exists and the version test
				// passes.
				YxSqliteHelper _SqliteHelper = ((YxSqliteOrmHelper)sqliteHelper).sqliteHelper;
				// Opens the ScreenName transaction, which covers 182 statements: a check and a
				// write for each of the 91 entries.
				_SqliteHelper.ExecuteNonQuery("begin");
				// The existence check compares name with the literal, so each name is both the key
				// and the only value.
				YxQueryResult _Princess_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='Princess')");
				if(((long)_Princess_10.Rows[0][0])==0)
				{
					// Adds the name only when it is absent, so this block can add missing names
					// but never removes any.
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('Princess')");
				}
				else
				{
					// The UPDATE sets name to the value it just matched on, so it changes no data
					// in this table. Renaming an entry here would need the WHERE literal and the
					// SET literal to differ.
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='Princess' WHERE name='Princess'");
				}
				YxQueryResult _PrettyinPink_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='PrettyinPink')");
				if(((long)_PrettyinPink_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('PrettyinPink')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='PrettyinPink' WHERE name='PrettyinPink'");
				}
				YxQueryResult _SilverLady_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='SilverLady')");
				if(((long)_SilverLady_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('SilverLady')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='SilverLady' WHERE name='SilverLady'");
				}
				YxQueryResult _Queenie_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='Queenie')");
				if(((long)_Queenie_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('Queenie')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='Queenie' WHERE name='Queenie'");
				}
				YxQueryResult _Moonbeam_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='Moonbeam')");
				if(((long)_Moonbeam_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('Moonbeam')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='Moonbeam' WHERE name='Moonbeam'");
				}
				YxQueryResult _Aquamarine_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='Aquamarine')");
				if(((long)_Aquamarine_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('Aquamarine')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='Aquamarine' WHERE name='Aquamarine'");
				}
				YxQueryResult _Aphrodite_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='Aphrodite')");
				if(((long)_Aphrodite_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('Aphrodite')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='Aphrodite' WHERE name='Aphrodite'");
				}
				YxQueryResult _TravelLust_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='TravelLust')");
				if(((long)_TravelLust_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('TravelLust')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='TravelLust' WHERE name='TravelLust'");
				}
				YxQueryResult _Serenity_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='Serenity')");
				if(((long)_Serenity_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('Serenity')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='Serenity' WHERE name='Serenity'");
				}
				YxQueryResult _PeaceFairy_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='PeaceFairy')");
				if(((long)_PeaceFairy_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('PeaceFairy')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='PeaceFairy' WHERE name='PeaceFairy'");
				}
				YxQueryResult _Diamante_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='Diamante')");
				if(((long)_Diamante_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('Diamante')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='Diamante' WHERE name='Diamante'");
				}
				YxQueryResult _BronzedIdol_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='BronzedIdol')");
				if(((long)_BronzedIdol_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('BronzedIdol')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='BronzedIdol' WHERE name='BronzedIdol'");
				}
				// A space inside the quoted literal needs no escaping; only a single quote would.
				YxQueryResult _Chyna_0x20_White_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='Chyna White')");
				if(((long)_Chyna_0x20_White_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('Chyna White')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='Chyna White' WHERE name='Chyna White'");
				}
				YxQueryResult _Raveneyes_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='Raveneyes')");
				if(((long)_Raveneyes_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('Raveneyes')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='Raveneyes' WHERE name='Raveneyes'");
				}
				YxQueryResult _Turquoise_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='Turquoise')");
				if(((long)_Turquoise_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('Turquoise')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='Turquoise' WHERE name='Turquoise'");
				}
				YxQueryResult _Crysweet_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='Crysweet')");
				if(((long)_Crysweet_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('Crysweet')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='Crysweet' WHERE name='Crysweet'");
				}
				YxQueryResult _MegaFun_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='MegaFun')");
				if(((long)_MegaFun_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('MegaFun')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='MegaFun' WHERE name='MegaFun'");
				}
				YxQueryResult _Silver_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='Silver')");
				if(((long)_Silver_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('Silver')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='Silver' WHERE name='Silver'");
				}
				YxQueryResult _Blanca_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='Blanca')");
				if(((long)_Blanca_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('Blanca')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='Blanca' WHERE name='Blanca'");
				}
				YxQueryResult _Magnolia_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='Magnolia')");
				if(((long)_Magnolia_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('Magnolia')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='Magnolia' WHERE name='Magnolia'");
				}
				YxQueryResult _Chantel_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='Chantel')");
				if(((long)_Chantel_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('Chantel')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='Chantel' WHERE name='Chantel'");
				}
				YxQueryResult _Diva_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='Diva')");
				if(((long)_Diva_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('Diva')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='Diva' WHERE name='Diva'");
				}
				YxQueryResult _HannaH_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='HannaH')");
				if(((long)_HannaH_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('HannaH')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='HannaH' WHERE name='HannaH'");
				}
				YxQueryResult _Destiny_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='Destiny')");
				if(((long)_Destiny_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('Destiny')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='Destiny' WHERE name='Destiny'");
				}
				YxQueryResult _Opium_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='Opium')");
				if(((long)_Opium_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('Opium')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='Opium' WHERE name='Opium'");
				}
				YxQueryResult _Selena1_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='Selena1')");
				if(((long)_Selena1_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('Selena1')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='Selena1' WHERE name='Selena1'");
				}
				YxQueryResult _Lotus_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='Lotus')");
				if(((long)_Lotus_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('Lotus')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='Lotus' WHERE name='Lotus'");
				}
				YxQueryResult _Polonia_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='Polonia')");
				if(((long)_Polonia_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('Polonia')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='Polonia' WHERE name='Polonia'");
				}
				YxQueryResult _WOW_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='WOW')");
				if(((long)_WOW_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('WOW')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='WOW' WHERE name='WOW'");
				}
				YxQueryResult _SkullGal_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='SkullGal')");
				if(((long)_SkullGal_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('SkullGal')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='SkullGal' WHERE name='SkullGal'");
				}
				YxQueryResult _PixieGurl_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='PixieGurl')");
				if(((long)_PixieGurl_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('PixieGurl')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='PixieGurl' WHERE name='PixieGurl'");
				}
				YxQueryResult _AnthraX_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='AnthraX')");
				if(((long)_AnthraX_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('AnthraX')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='AnthraX' WHERE name='AnthraX'");
				}
				YxQueryResult _CrucifiX_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='CrucifiX')");
				if(((long)_CrucifiX_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('CrucifiX')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='CrucifiX' WHERE name='CrucifiX'");
				}
				YxQueryResult _PinkSugar_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='PinkSugar')");
				if(((long)_PinkSugar_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('PinkSugar')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='PinkSugar' WHERE name='PinkSugar'");
				}
				YxQueryResult _Scarface_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='Scarface')");
				if(((long)_Scarface_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('Scarface')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='Scarface' WHERE name='Scarface'");
				}
				YxQueryResult _GoldenSun_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='GoldenSun')");
				if(((long)_GoldenSun_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('GoldenSun')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='GoldenSun' WHERE name='GoldenSun'");
				}
				YxQueryResult _DarkAngel_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='DarkAngel')");
				if(((long)_DarkAngel_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('DarkAngel')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='DarkAngel' WHERE name='DarkAngel'");
				}
				YxQueryResult _Assassin_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='Assassin')");
				if(((long)_Assassin_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('Assassin')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='Assassin' WHERE name='Assassin'");
				}
				YxQueryResult _Soft_0x20_Devil_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='Soft Devil')");
				if(((long)_Soft_0x20_Devil_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('Soft Devil')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='Soft Devil' WHERE name='Soft Devil'");
				}
				YxQueryResult _iWoMan_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='iWoMan')");
				if(((long)_iWoMan_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('iWoMan')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='iWoMan' WHERE name='iWoMan'");
				}
				YxQueryResult _Exodus_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='Exodus')");
				if(((long)_Exodus_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('Exodus')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='Exodus' WHERE name='Exodus'");
				}
				YxQueryResult _Brutal_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='Brutal')");
				if(((long)_Brutal_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('Brutal')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='Brutal' WHERE name='Brutal'");
				}
				YxQueryResult _Angus_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='Angus')");
				if(((long)_Angus_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('Angus')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='Angus' WHERE name='Angus'");
				}
				YxQueryResult _Corbis_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='Corbis')");
				if(((long)_Corbis_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('Corbis')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='Corbis' WHERE name='Corbis'");
				}
				YxQueryResult _Hitch_0x20_Hiker_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='Hitch Hiker')");
				if(((long)_Hitch_0x20_Hiker_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('Hitch Hiker')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='Hitch Hiker' WHERE name='Hitch Hiker'");
				}
				YxQueryResult _dollface_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='dollface')");
				if(((long)_dollface_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('dollface')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='dollface' WHERE name='dollface'");
				}
				YxQueryResult _ScreaM_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='ScreaM')");
				if(((long)_ScreaM_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('ScreaM')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='ScreaM' WHERE name='ScreaM'");
				}
				YxQueryResult _Oblivion_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='Oblivion')");
				if(((long)_Oblivion_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('Oblivion')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='Oblivion' WHERE name='Oblivion'");
				}
				YxQueryResult _Music2Luv_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='Music2Luv')");
				if(((long)_Music2Luv_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('Music2Luv')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='Music2Luv' WHERE name='Music2Luv'");
				}
				YxQueryResult _Sk8trGal_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='Sk8trGal')");
				if(((long)_Sk8trGal_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('Sk8trGal')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='Sk8trGal' WHERE name='Sk8trGal'");
				}
				YxQueryResult _Sk8trchick_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='Sk8trchick')");
				if(((long)_Sk8trchick_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('Sk8trchick')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='Sk8trchick' WHERE name='Sk8trchick'");
				}
				YxQueryResult _Silentsilver_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='Silentsilver')");
				if(((long)_Silentsilver_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('Silentsilver')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='Silentsilver' WHERE name='Silentsilver'");
				}
				// Second check for a name handled earlier in this block. By now that earlier step
				// has inserted or matched it inside the same transaction, so EXISTS returns 1 and
				// only the no-op UPDATE runs; no extra row is added.
				YxQueryResult _ScreaM_0x20__10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='ScreaM')");
				if(((long)_ScreaM_0x20__10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('ScreaM')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='ScreaM' WHERE name='ScreaM'");
				}
				// The repeated name gets the same treatment: the earlier pair already ensured it
				// exists, so only the unchanging UPDATE runs.
				YxQueryResult _Oblivion_0x20__10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='Oblivion')");
				if(((long)_Oblivion_0x20__10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('Oblivion')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='Oblivion' WHERE name='Oblivion'");
				}
				YxQueryResult _Foxylady_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='Foxylady')");
				if(((long)_Foxylady_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('Foxylady')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='Foxylady' WHERE name='Foxylady'");
				}
				YxQueryResult _Blueberry_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='Blueberry')");
				if(((long)_Blueberry_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('Blueberry')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='Blueberry' WHERE name='Blueberry'");
				}
				YxQueryResult _Coral_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='Coral')");
				if(((long)_Coral_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('Coral')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='Coral' WHERE name='Coral'");
				}
				YxQueryResult _Relic_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='Relic')");
				if(((long)_Relic_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('Relic')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='Relic' WHERE name='Relic'");
				}
				YxQueryResult _Twister_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='Twister')");
				if(((long)_Twister_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('Twister')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='Twister' WHERE name='Twister'");
				}
				YxQueryResult _Wild_0x20_Born_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='Wild Born')");
				if(((long)_Wild_0x20_Born_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('Wild Born')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='Wild Born' WHERE name='Wild Born'");
				}
				YxQueryResult _Story_0x20_Teller_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='Story Teller')");
				if(((long)_Story_0x20_Teller_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('Story Teller')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='Story Teller' WHERE name='Story Teller'");
				}
				YxQueryResult _Freak_0x20_Show_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='Freak Show')");
				if(((long)_Freak_0x20_Show_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('Freak Show')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='Freak Show' WHERE name='Freak Show'");
				}
				YxQueryResult _Raging_0x20_Again_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='Raging Again')");
				if(((long)_Raging_0x20_Again_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('Raging Again')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='Raging Again' WHERE name='Raging Again'");
				}
				// The repeat of the first name also finds it present, so this pair adds nothing.
				YxQueryResult _Princess_0x20__10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='Princess')");
				if(((long)_Princess_0x20__10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('Princess')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='Princess' WHERE name='Princess'");
				}
				YxQueryResult _Queen_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='Queen')");
				if(((long)_Queen_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('Queen')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='Queen' WHERE name='Queen'");
				}
				YxQueryResult _Jacknife_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='Jacknife')");
				if(((long)_Jacknife_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('Jacknife')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='Jacknife' WHERE name='Jacknife'");
				}
				YxQueryResult _Archon_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='Archon')");
				if(((long)_Archon_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('Archon')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='Archon' WHERE name='Archon'");
				}
				YxQueryResult _Spawn_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='Spawn')");
				if(((long)_Spawn_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('Spawn')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='Spawn' WHERE name='Spawn'");
				}
				YxQueryResult _wakka102_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='wakka102')");
				if(((long)_wakka102_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('wakka102')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='wakka102' WHERE name='wakka102'");
				}
				YxQueryResult _Angel_0x20_Charms_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='Angel Charms')");
				if(((long)_Angel_0x20_Charms_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('Angel Charms')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='Angel Charms' WHERE name='Angel Charms'");
				}
				YxQueryResult _Angel_0x20_Ribbons_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='Angel Ribbons')");
				if(((long)_Angel_0x20_Ribbons_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('Angel Ribbons')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='Angel Ribbons' WHERE name='Angel Ribbons'");
				}
				YxQueryResult _Equinox_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='Equinox')");
				if(((long)_Equinox_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('Equinox')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='Equinox' WHERE name='Equinox'");
				}
				YxQueryResult _BioHazard_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='BioHazard')");
				if(((long)_BioHazard_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('BioHazard')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='BioHazard' WHERE name='BioHazard'");
				}
				YxQueryResult _Hello_0x20_Angel_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='Hello Angel')");
				if(((long)_Hello_0x20_Angel_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('Hello Angel')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='Hello Angel' WHERE name='Hello Angel'");
				}
				// The underscore is compared literally by '='; it acts as a wildcard only in LIKE
				// patterns.
				YxQueryResult _Heritic_0x5f_101_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='Heritic_101')");
				if(((long)_Heritic_0x5f_101_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('Heritic_101')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='Heritic_101' WHERE name='Heritic_101'");
				}
				YxQueryResult _Pinkest_0x20_Pink_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='Pinkest Pink')");
				if(((long)_Pinkest_0x20_Pink_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('Pinkest Pink')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='Pinkest Pink' WHERE name='Pinkest Pink'");
				}
				// The dots are ordinary characters inside the string literal and match exactly.
				YxQueryResult _IamStupid_2e_2e_Not_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='IamStupid..Not')");
				if(((long)_IamStupid_2e_2e_Not_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('IamStupid..Not')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='IamStupid..Not' WHERE name='IamStupid..Not'");
				}
				YxQueryResult _WOW_0x20_skies_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='WOW skies')");
				if(((long)_WOW_0x20_skies_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('WOW skies')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='WOW skies' WHERE name='WOW skies'");
				}
				YxQueryResult _Pure_0x20_Woman_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='Pure Woman')");
				if(((long)_Pure_0x20_Woman_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('Pure Woman')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='Pure Woman' WHERE name='Pure Woman'");
				}
				YxQueryResult _BlaZe_0x20_Star_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='BlaZe Star')");
				if(((long)_BlaZe_0x20_Star_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('BlaZe Star')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='BlaZe Star' WHERE name='BlaZe Star'");
				}
				YxQueryResult _Bewitch_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='Bewitch')");
				if(((long)_Bewitch_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('Bewitch')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='Bewitch' WHERE name='Bewitch'");
				}
				YxQueryResult _Eternity_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='Eternity')");
				if(((long)_Eternity_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('Eternity')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='Eternity' WHERE name='Eternity'");
				}
				YxQueryResult _SOB_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='SOB')");
				if(((long)_SOB_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('SOB')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='SOB' WHERE name='SOB'");
				}
				YxQueryResult _Pill_0x20_Head_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='Pill Head')");
				if(((long)_Pill_0x20_Head_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('Pill Head')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='Pill Head' WHERE name='Pill Head'");
				}
				YxQueryResult _Rattle_0x20_Snake_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='Rattle Snake')");
				if(((long)_Rattle_0x20_Snake_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('Rattle Snake')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='Rattle Snake' WHERE name='Rattle Snake'");
				}
				YxQueryResult _Maverick_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='Maverick')");
				if(((long)_Maverick_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('Maverick')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='Maverick' WHERE name='Maverick'");
				}
				YxQueryResult _Vanilla_0x20_Sky_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='Vanilla Sky')");
				if(((long)_Vanilla_0x20_Sky_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('Vanilla Sky')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='Vanilla Sky' WHERE name='Vanilla Sky'");
				}
				YxQueryResult _Cleopatra_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='Cleopatra')");
				if(((long)_Cleopatra_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('Cleopatra')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='Cleopatra' WHERE name='Cleopatra'");
				}
				YxQueryResult _OverKill_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='OverKill')");
				if(((long)_OverKill_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('OverKill')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='OverKill' WHERE name='OverKill'");
				}
				YxQueryResult _Petra_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='Petra')");
				if(((long)_Petra_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('Petra')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='Petra' WHERE name='Petra'");
				}
				YxQueryResult _Steel_10 = _SqliteHelper.ExecuteQuery("SELECT EXISTS(SELECT * FROM ScreenName WHERE name='Steel')");
				if(((long)_Steel_10.Rows[0][0])==0)
				{
					_SqliteHelper.ExecuteQuery("REPLACE INTO ScreenName(name) VALUES ('Steel')");
				}
				else
				{
					_SqliteHelper.ExecuteQuery("UPDATE ScreenName SET name='Steel' WHERE name='Steel'");
				}
				// Commits the ScreenName transaction.
				_SqliteHelper.ExecuteNonQuery("end");
            }
            // DbInfo is created last. Throughout the table steps above, its absence still counts
            // as "refresh needed" for any table that already existed.
            if (!sqliteHelper.IsTableExist<DbInfo>())
            {
                sqliteHelper.CreateTable<DbInfo>();
            }
            // A single record keyed "version" carries GetVersion() as text. The checks above read
            // it back with int.Parse, so the value must stay a string of decimal digits.
            DbInfo dbInfo = new DbInfo();
            dbInfo.key = "version";
            // int.ToString() gives plain decimal digits, with a leading minus for negative values,
            // which int.Parse reads back as the same number.
            dbInfo.value = GetVersion().ToString();
            // Writes the version after all table work, whether or not anything was seeded or
            // refreshed. Once it holds GetVersion(), a later call with the same version finds
            // stored < current false and skips every refresh branch. The checks read
            // SelectAll<DbInfo>()[0], so this record must be the first one returned for them to
            // see it.
            sqliteHelper.InsertOrUpdate<DbInfo>(dbInfo);
        }
    }
}
