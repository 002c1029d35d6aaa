// Stand-in for the short-course earnings API, a server that can't be had here. Serves
// GET {base}/{ukprn}/shortCourses/earnings?academicYear=&collectionPeriod=&page=&pageSize=
// from a JSON data file (UKPRN -> learners), paging the learners and setting TotalPages; answers
// 401 without the right Ocp-Apim-Subscription-Key.
// Usage: GsoEarningsApi <base url, e.g. http://127.0.0.1:5080/earnings/> <subscription key> <data file>
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using DC.ILR.FundingService.GSO.FundingOutput.Model.Output;

namespace GsoEarningsApi
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            if (args.Length != 3)
            {
                Console.Error.WriteLine("Usage: GsoEarningsApi <base url> <subscription key> <data file>");
                Environment.Exit(2);
            }

            var baseUrl = args[0].TrimEnd('/') + "/";
            var subscriptionKey = args[1];
            var data = JsonSerializer.Deserialize<Dictionary<string, List<GSOLearner>>>(File.ReadAllText(args[2]));

            using var listener = new HttpListener();
            listener.Prefixes.Add(baseUrl);
            listener.Start();
            Console.WriteLine($"Earnings API stand-in listening on {baseUrl}");

            while (true)
            {
                var context = listener.GetContext();
                var (status, body) = Answer(context.Request, baseUrl, subscriptionKey, data);
                Console.WriteLine($"{context.Request.HttpMethod} {context.Request.Url} -> {status}");
                context.Response.StatusCode = status;
                if (body != null)
                {
                    var bytes = Encoding.UTF8.GetBytes(body);
                    context.Response.ContentType = "application/json";
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                }

                context.Response.Close();
            }
        }

        private static (int Status, string Body) Answer(HttpListenerRequest request, string baseUrl, string subscriptionKey, Dictionary<string, List<GSOLearner>> data)
        {
            if (request.Headers["Ocp-Apim-Subscription-Key"] != subscriptionKey)
            {
                return (401, null);
            }

            // {ukprn}/shortCourses/earnings below the base path.
            var parts = request.Url.AbsolutePath.Substring(new Uri(baseUrl).AbsolutePath.Length).Trim('/').Split('/');
            if (request.HttpMethod != "GET" || parts.Length != 3 || parts[1] != "shortCourses" || parts[2] != "earnings")
            {
                return (404, null);
            }

            var query = request.QueryString;
            if (string.IsNullOrEmpty(query["academicYear"]) || !int.TryParse(query["collectionPeriod"], out _)
                || !int.TryParse(query["page"], out var page) || !int.TryParse(query["pageSize"], out var pageSize) || page < 1 || pageSize < 1)
            {
                return (400, null);
            }

            var learners = data.TryGetValue(parts[0], out var found) ? found : new List<GSOLearner>();
            var result = new GSOGlobal
            {
                TotalPages = (learners.Count + pageSize - 1) / pageSize,
                Learners = learners.Skip((page - 1) * pageSize).Take(pageSize).ToList(),
            };

            return (200, JsonSerializer.Serialize(result));
        }
    }
}
