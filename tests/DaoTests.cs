/*
 * Runs xUnit checks of the DAO and the Register validation rules against one SQLite database. The
 * static constructor rebuilds that database once, before any test in the class runs. Each test
 * uses its own fbid or message, so tests sharing the database do not see each other's rows. Scalar
 * reads results back through a direct SQLite connection, and Check collects the DataAnnotations
 * messages for an entry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
using BriroLor.Dao;
using BriroLor.Entity;
using Microsoft.Data.Sqlite;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Xunit;

namespace BriroLor.Tests
{
    public class DaoTests
    {
        static DaoTests()
        {
            Database db = DatabaseFactory.CreateDatabase("ConnectionString");
            // DataSource is the file path from the connection string. Deleting it gives every run
            // empty tables, and File.Delete does not throw when the file is absent.
            File.Delete(db.CreateConnection().DataSource);
            db.ExecuteNonQuery(new SqlCommand(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "schema.sql"))));
        }

        private static Object Scalar(String sql)
        {
            using (SqliteConnection conn = new SqliteConnection(ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString))
            {
                conn.Open();
                // ExecuteScalar returns the first column of the first row. SQLite integers come
                // back as Int64, which is why the counts are compared with 1L and 0L.
                return new SqliteCommand(sql, conn).ExecuteScalar();
            }
        }

        private static Register Entry(String fbid)
        {
            // This entry passes every Register rule, as the first check in
            // RegisterRulesGiveTheirMessages confirms. Tests change one field of it to trigger a
            // single failure.
            return new Register { Fbid = fbid, Name = "林美", Phone = "0912345678", City = "台北市", CityArea = "大安區", Address = "信義路三段1號", Choice = "3", ChkConfirm = "on" };
        }

        [Fact]
        public void AddFbRecordsTheMember()
        {
            Assert.True(ValrovanDao.AddFb(new FB { Name = "Lin Mei", Email = "mei@example.com", Fbid = "fb1" }));
            Assert.Equal("mei@example.com", Scalar("SELECT email FROM [Members] WHERE fbid = 'fb1'"));
            // AddFb must write exactly one log row that records its return value.
            Assert.Equal(1L, Scalar("SELECT COUNT(*) FROM [logger] WHERE message = '[AddFB] return value = True'"));
        }

        [Fact]
        public void ShareRecordsTheEntry()
        {
            Assert.True(ValrovanDao.Share(Entry("share1")));
            Assert.Equal("0912345678", Scalar("SELECT phone FROM [Share] WHERE fbid = 'share1'"));
        }

        [Fact]
        public void ShareOfAnEntryWithANullFieldRollsBack()
        {
            Register reg = Entry("share2");
            reg.Phone = null;
            Assert.False(ValrovanDao.Share(reg));
            // Share returns false and must leave no Share row behind, but it logs the rollback
            // once.
            Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM [Share] WHERE fbid = 'share2'"));
            Assert.Equal(1L, Scalar("SELECT COUNT(*) FROM [logger] WHERE message = '[Share Rollback]'"));
        }

        [Fact]
        public void AddLogWithNoIpStoresEmpty()
        {
            ValrovanDao.AddLog("no ip", null);
            Assert.Equal("", Scalar("SELECT IP FROM [logger] WHERE message = 'no ip'"));
        }

        [Fact]
        public void RegisterRulesGiveTheirMessages()
        {
            Assert.Empty(Check(Entry("rules")));
            Assert.Equal(6, Check(new Register()).Count);
            Register reg = Entry("rules");
            // A 60-character name is accepted, and one more character makes the name rule fail.
            reg.Name = new String('林', 60);
            Assert.Empty(Check(reg));
            reg.Name += "美";
            reg.Phone = null;
            // Messages come back in property order, the name message before the phone message.
            Assert.Equal(new[] { "請輸入真實姓名", "請輸入正確的聯絡電話(市話請加入區碼)" }, Check(reg).ConvertAll(r => r.ErrorMessage));
        }

        private static List<ValidationResult> Check(Register reg)
        {
            List<ValidationResult> results = new List<ValidationResult>();
            Validator.TryValidateObject(reg, new ValidationContext(reg), results, true);
            return results;
        }
    }
}
