/*
 * Starts the demo site for the tests and wraps its responses in Page objects that post back the
 * way a browser would. Site finds run.sh by walking up from the test binaries, picks a free
 * loopback port, starts the script on that port and polls until a page loads, and Dispose stops
 * the script again. Page keeps the HTML of a successful response and builds the next request from
 * its hidden fields, so the view state travels from one Page to the next.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;

namespace TestJzLib.Tests
{
    /// <summary>
    /// The site started with run.sh on a free port.
    /// </summary>
    public sealed class Site : IDisposable
    {
        private readonly Process process;
        public readonly HttpClient Client = new HttpClient();

        public Site()
        {
            string root = AppContext.BaseDirectory;
            // Walks up one directory at a time from the test output folder until run.sh is found.
            while (!File.Exists(root + "/run.sh"))
            {
                root = Path.GetDirectoryName(root);
            }
            // Port 0 lets the system pick a free port, and the listener is closed again so that
            // the site can bind that port.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            ProcessStartInfo info = new ProcessStartInfo(root + "/run.sh");
            info.Environment["PORT"] = port.ToString();
            process = Process.Start(info);
            Client.BaseAddress = new Uri("http://127.0.0.1:" + port + "/");
            // Tries once a second: attempts 0 to 119 are caught, so on the 121st failure the
            // exception leaves the constructor.
            for (int i = 0; ; i++)
            {
                try
                {
                    Get("WebForm1.aspx");
                    return;
                }
                catch (Exception) when (i < 120)
                {
                    Thread.Sleep(1000);
                }
            }
        }

        public Page Get(string url)
        {
            return new Page(Client, url, Client.GetAsync(url).Result);
        }

        public void Dispose()
        {
            // run.sh stops the servers and removes its files when it is terminated.
            Process.Start("kill", process.Id.ToString()).WaitForExit();
            // Waits for run.sh itself to end, so that its cleanup finishes first.
            process.WaitForExit();
        }
    }

    /// <summary>
    /// A page as a browser holds it, to post back with its hidden fields and the given ones.
    /// </summary>
    public sealed class Page(HttpClient client, string url, HttpResponseMessage response)
    {
        /// <summary>
        /// EnsureSuccessStatusCode throws on an error status, so every Page holds a successful
        /// response.
        /// </summary>
        public readonly HttpResponseMessage Response = response.EnsureSuccessStatusCode();
        public readonly string Html = response.Content.ReadAsStringAsync().Result;

        public Page Post(params string[] fields)
        {
            // Takes each hidden input written with its attributes in the order type, name, id,
            // value, and decodes the values, the view state among them.
            var form = Regex.Matches(Html, "type=\"hidden\" name=\"(.*?)\" id=\".*?\" value=\"(.*?)\"")
                .ToDictionary(m => m.Groups[1].Value, m => WebUtility.HtmlDecode(m.Groups[2].Value));
            // The fields come as name, value pairs and override any hidden field of the same name.
            for (int i = 0; i < fields.Length; i += 2)
            {
                form[fields[i]] = fields[i + 1];
            }
            return new Page(client, url, client.PostAsync(url, new FormUrlEncodedContent(form)).Result);
        }

        public Page Click(string link)
        {
            // Decoding first turns &#39; back into quotes. The link text goes into the pattern
            // unescaped and must be the anchor's whole text.
            Match m = Regex.Match(WebUtility.HtmlDecode(Html), "__doPostBack\\('([^']*)','([^']*)'\\)\">" + link + "<");
            return Post("__EVENTTARGET", m.Groups[1].Value, "__EVENTARGUMENT", m.Groups[2].Value);
        }

        public string[] Inputs(string type)
        {
            return Regex.Matches(Html, "type=\"" + type + "\" name=\"(.*?)\"").Select(m => m.Groups[1].Value).ToArray();
        }

        public string Label => Regex.Match(Html, "Label1\">(.*?)<").Groups[1].Value;

        /// <summary>
        /// The texts of one column of a grid's data rows, its pager left out.
        /// </summary>
        public string[] Column(int index, string grid = "GridViewEx1")
        {
            // Takes the grid's markup up to its first </table> and cuts it at the first colspan,
            // which drops the pager row and its nested table.
            string table = Regex.Match(Html, grid + "\".*?</table>", RegexOptions.Singleline).Value.Split("colspan")[0];
            // A row must have two or more td cells, so header rows of th are skipped. Each cell is
            // one capture of the group, so <td>5</td><td>Ann</td> at index 1 gives "Ann" once tags
            // are stripped and entities decoded.
            return Regex.Matches(table, "<tr[^>]*>\\s*(<td.*?</td>){2,}", RegexOptions.Singleline)
                .Select(m => WebUtility.HtmlDecode(Regex.Replace(m.Groups[1].Captures[index].Value, "<[^>]*>", ""))).ToArray();
        }
    }
}
