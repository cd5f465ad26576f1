/*
 * Sets up the database named "ConnectionString", creating its tables from schema.sql if the
 * Members table cannot be queried. It then adds a member and prints the validation messages for a
 * filled entry and for an empty entry. Finally it shares the filled entry and writes a log line,
 * printing the result of each DAO call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data.Common;
using System.Data.SqlClient;
using System.IO;
using BriroLor.Dao;
using BriroLor.Entity;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace BriroLor.Example
{
    public class Program
    {
        public static void Main()
        {
            Database db = DatabaseFactory.CreateDatabase("ConnectionString");
            try
            {
                // The WHERE clause matches no rows, so the query only probes that the table
                // exists; a missing table raises a DbException.
                db.ExecuteNonQuery(new SqlCommand("SELECT 1 FROM [Members] WHERE 1 = 0"));
            }
            catch (DbException)
            {
                db.ExecuteNonQuery(new SqlCommand(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "schema.sql"))));
            }

            FB fb = new FB { Name = "Lin Mei", Email = "mei@example.com", Fbid = "100001" };
            Console.WriteLine("AddFb: " + ValrovanDao.AddFb(fb));

            Register reg = new Register { Fbid = "100001", Name = "林美", Phone = "0912345678", City = "台北市", CityArea = "大安區", Address = "信義路三段1號", Choice = "3", ChkConfirm = "on" };
            Print("Filled entry", reg);
            Print("Empty entry", new Register());
            Console.WriteLine("Share: " + ValrovanDao.Share(reg));

            ValrovanDao.AddLog("[Example] done", "127.0.0.1");
            Console.WriteLine("AddLog: written");
        }

        private static void Print(String label, Register reg)
        {
            List<ValidationResult> results = new List<ValidationResult>();
            // Passing true checks every validation attribute on each property, not just Required
            // ones, so an empty Register reports one message per failing rule.
            Validator.TryValidateObject(reg, new ValidationContext(reg), results, true);
            Console.WriteLine(label + ": " + results.Count + " message(s)");
            foreach (ValidationResult result in results)
            {
                Console.WriteLine("  " + result.ErrorMessage);
            }
        }
    }
}
