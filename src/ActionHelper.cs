/*
 * Reads invoice header, footer and payment rows from SQL Server views through Dapper, groups the
 * footers and payments under their header by InvId, and posts each group as JSON to a configured
 * URL. PrepareData runs the three queries one after another, each on its own connection, and
 * CallService sends the requests in header order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;
using Dapper;
using maliat.Models;

namespace maliat
{
    public class ActionHelper
    {
        public async Task<List<OtmsHeaders>> GetHeader()
        {
            using IDbConnection cnn = new SqlConnection(setting.cnn);

            // The @id parameter is bound to 1, so only rows whose invid is 1 are returned.
            int id = 1;

            string sql = "select * from VOFMS_TaxH_Web where invid=@id";

            return (await cnn.QueryAsync<OtmsHeaders>(sql, new { id })).ToList();
        }

        public async Task<List<OtmsFooters>> GetFooters()
        {
            using IDbConnection cnn = new SqlConnection(setting.cnn);

            int id = 1;

            string sql = "select * from VOFMS_TaxF_Web where invid=@id";

            return (await cnn.QueryAsync<OtmsFooters>(sql, new { id })).ToList();
        }

        public async Task<List<OtmsPays>> GetPays()
        {
            using IDbConnection cnn = new SqlConnection(setting.cnn);

            int id = 1;

            string sql = "select * from VOFMS_TaxPay_Web where invid=@id";

            return (await cnn.QueryAsync<OtmsPays>(sql, new { id })).ToList();
        }

        public async Task<List<ServiceRequest>> PrepareData()
        {
            var headers = await GetHeader();
            var footers = await GetFooters();
            var pays = await GetPays();

            var service_request_list = new List<ServiceRequest>();

            // Each header row yields one request, and a header with no matching footers or pays
            // still gets empty lists.
            foreach (var item in headers)
            {
                service_request_list.Add(new ServiceRequest
                {
                    Header = item,
                    Footers = footers.Where(a => a.InvId == item.InvId).ToList(),
                    Pays = pays.Where(a => a.InvId == item.InvId).ToList()
                });
            }

            return service_request_list;
        }

        public async Task CallService()
        {
            using var client = new HttpClient();

            // Requests are posted one at a time, and the first non-success status throws, so the
            // remaining requests are not sent.
            foreach (var request in await PrepareData())
            {
                (await client.PostAsJsonAsync(setting.url, request)).EnsureSuccessStatusCode();
            }
        }
    }
}
