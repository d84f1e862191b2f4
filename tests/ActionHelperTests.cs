/*
 * Runs one call against a temporary SQLite file and a local listener, then compares the captured
 * request body with the expected JSON.
 */
using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using Dapper;
using Microsoft.Data.Sqlite;
using Xunit;

namespace maliat.Tests
{
    public class ActionHelperTests
    {
        [Fact(Timeout = 30000)]
        public async Task CallService_PostsInvoiceOne()
        {
            setting.cnn = "Data Source=" + Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");
            using (var cnn = new SqliteConnection(setting.cnn))
            {
                // Invoice 1 has two footers and invoice 2 one; the expected body holds only
                // invoice 1's pair.
                cnn.Execute("create table VOFMS_TaxH_Web(InvId int); insert into VOFMS_TaxH_Web values (1), (2);"
                    + " create table VOFMS_TaxF_Web(InvId int); insert into VOFMS_TaxF_Web values (1), (1), (2);"
                    + " create table VOFMS_TaxPay_Web(InvId int);");
            }

            setting.url = "http://127.0.0.1:5006/";
            using var listener = new HttpListener();
            listener.Prefixes.Add(setting.url);
            listener.Start();

            // Left unawaited so the listener can take its request; awaited only after the response
            // closes.
            var call = new ActionHelper().CallService();
            var context = await listener.GetContextAsync();
            string body = await new StreamReader(context.Request.InputStream).ReadToEndAsync();
            context.Response.Close();
            await call;

            // Pays is an empty array because its table has no rows.
            Assert.Equal("{\"header\":{\"invId\":1},\"footers\":[{\"invId\":1},{\"invId\":1}],\"pays\":[]}", body);
        }
    }
}
