/*
 * Integration tests that drive a running site over HTTP and a PostgreSQL database directly: they
 * load the Ankett page, read rows through the service's GetRegTable query and post change sets to
 * its Submit endpoint. Registration builds a valid row, Entry wraps it as one change-set entry,
 * and Call sends each request and asserts its status. Rows that tests add stay in the database, so
 * assertions look for a known name or id, or compare counts taken within the same test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Web.Script.Serialization;
using Npgsql;
using Xunit;

namespace SilverlightDataApp.Web.Tests
{
    public class JobTests
    {
        private static readonly string Site = "http://127.0.0.1:" + (Environment.GetEnvironmentVariable("PORT") ?? "8080") + "/";
        private static readonly string Service = Site + "DataService.axd/SilverlightDataApp.Web.MyDomainService/";
        private readonly JavaScriptSerializer json = new JavaScriptSerializer();

        [Fact]
        public void OpensAnkettPage()
        {
            Assert.Contains("id=\"form1\"", Call(Site + "Ankett.aspx", null, HttpStatusCode.OK));
        }

        [Fact]
        public void ListsRegistrationsOfDatabase()
        {
            // A fresh Guid as first name lets the assertion find this row among rows left by other
            // tests and earlier runs.
            string name = Guid.NewGuid().ToString();
            using (var connection = new NpgsqlConnection("Host=localhost;Database=peopledb;Username=people;Password=people"))
            {
                connection.Open();
                new NpgsqlCommand("INSERT INTO \"RegTable\" (eesnimi, perenimi, vanus, eriala, kursus) VALUES ('" + name + "', 'Tamm', 20, 'Keemia', 2)", connection).ExecuteNonQuery();
            }
            // The int cast holds because JavaScriptSerializer turns small JSON integers into int.
            Assert.Contains(this.List(), r => (string)r["eesnimi"] == name && (int)r["vanus"] == 20);
        }

        [Fact]
        public void AddsRegistration()
        {
            Dictionary<string, object> added = this.Add();
            // The id is read from the Submit reply, so a positive value shows the saved entity
            // came back with its database key.
            Assert.True((int)added["id"] > 0);
            Assert.Equal("Matemaatika", this.Find(added["id"])["eriala"]);
        }

        [Fact]
        public void ChangesRegistration()
        {
            Dictionary<string, object> original = this.Add();
            // Only kursus differs; the unchanged copy goes as OriginalEntity, which the handler
            // passes as the update method's second argument.
            var current = new Dictionary<string, object>(original) { ["kursus"] = 4 };
            this.Submit(HttpStatusCode.OK, Entry("Update", current, original));
            Assert.Equal(4, this.Find(original["id"])["kursus"]);
        }

        [Fact]
        public void RemovesRegistration()
        {
            Dictionary<string, object> added = this.Add();
            this.Submit(HttpStatusCode.OK, Entry("Delete", added));
            Assert.Null(this.Find(added["id"]));
        }

        [Fact]
        public void RefusesRegistrationsThatBreakMetadataAndSavesNothingOfTheirChangeSet()
        {
            // The count taken first lets the last assertion show that neither rejected change set
            // saved anything, not even the valid insert sent alongside the invalid one.
            int count = this.List().Length;
            Dictionary<string, object> noName = Registration(), outOfRange = Registration();
            noName["eesnimi"] = "";
            outOfRange["vanus"] = 17;
            outOfRange["kursus"] = 6;
            Assert.Equal(new[] { "Palun sisesta eesnimi" }, this.Submit(HttpStatusCode.BadRequest, Entry("Insert", Registration()), Entry("Insert", noName)));
            Assert.Equal(new[] { "Vanus peab olema 18 ja 99 vahel", "Kursus peab olema 1 ja 5 vahel" }, this.Submit(HttpStatusCode.BadRequest, Entry("Insert", outOfRange)));
            Assert.Equal(count, this.List().Length);
        }

        private static Dictionary<string, object> Registration()
        {
            return new Dictionary<string, object> { { "eesnimi", "Jaan" }, { "perenimi", "Tamm" }, { "vanus", 22 }, { "eriala", "Matemaatika" }, { "kursus", 3 } };
        }

        private static Dictionary<string, object> Entry(string operation, object entity, object original = null)
        {
            // OriginalEntity stays null for inserts and deletes; the handler reads it only for an
            // operation method with a second parameter.
            return new Dictionary<string, object> { { "Operation", operation }, { "Entity", entity }, { "OriginalEntity", original } };
        }

        private Dictionary<string, object> Add()
        {
            Dictionary<string, object> registration = Registration();
            // The reply lists the saved entities in submit order, so element 0 is this insert;
            // copying its id back lets later calls find or update the row.
            registration["id"] = ((Dictionary<string, object>)this.Submit(HttpStatusCode.OK, Entry("Insert", registration))[0])["id"];
            return registration;
        }

        private object[] Submit(HttpStatusCode status, params object[] entries)
        {
            return this.json.Deserialize<object[]>(Call(Service + "Submit", this.json.Serialize(entries), status));
        }

        private Dictionary<string, object>[] List()
        {
            return this.json.Deserialize<Dictionary<string, object>[]>(Call(Service + "GetRegTable", null, HttpStatusCode.OK));
        }

        private Dictionary<string, object> Find(object id)
        {
            return this.List().SingleOrDefault(r => r["id"].Equals(id));
        }

        private static string Call(string url, string body, HttpStatusCode status)
        {
            WebRequest request = WebRequest.Create(url);
            if (body != null)
            {
                request.Method = "POST";
                using (var writer = new StreamWriter(request.GetRequestStream()))
                {
                    writer.Write(body);
                }
            }
            WebResponse response;
            try
            {
                response = request.GetResponse();
            }
            catch (WebException e)
            {
                // GetResponse throws for error statuses such as 400, but the exception still
                // carries the response, so its status and error messages can be read.
                response = e.Response;
            }
            Assert.Equal(status, ((HttpWebResponse)response).StatusCode);
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
