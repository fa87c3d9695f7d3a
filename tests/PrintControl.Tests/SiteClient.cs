using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace PrintControl.Tests
{
    /// <summary>
    /// A page the site answered: status, final URL (after redirects) and HTML.
    /// </summary>
    public sealed class SitePage
    {
        public int Status { get; set; }

        public Uri Url { get; set; }

        public string Html { get; set; }

        /// <summary>
        /// Path of the final URL, e.g. "/Home/Welcome.aspx".
        /// </summary>
        public string Path
        {
            get { return Url.AbsolutePath; }
        }

        public override string ToString()
        {
            return Status + " " + Url;
        }
    }

    /// <summary>
    /// A browser-like HTTP client for the started site (./start.sh, http://127.0.0.1:8090/):
    /// keeps cookies, follows redirects, and posts a page's form back with all its hidden fields
    /// (__VIEWSTATE, __EVENTVALIDATION, ...) and inputs, as a browser does when a button is pressed.
    /// Controls are named by their server ID (the last part of the form field name).
    /// </summary>
    public sealed class SiteClient
    {
        public static readonly Uri BaseUrl = new Uri(Environment.GetEnvironmentVariable("PRINTCONTROL_URL") ?? "http://127.0.0.1:8090/");

        private readonly CookieContainer cookies = new CookieContainer();

        public CookieContainer Cookies
        {
            get { return cookies; }
        }

        /// <summary>
        /// GET a site path such as "Default.aspx" or "/Home/Welcome.aspx?x=1".
        /// </summary>
        public SitePage Get(string path)
        {
            return Send(new Uri(BaseUrl, path), null);
        }

        /// <summary>
        /// Posts the page's form back as a press of the button with server ID <paramref name="button"/>.
        /// <paramref name="fields"/> sets inputs by server ID (text, password, select value; a
        /// check box or radio button is checked by "on"/its value and cleared by null).
        /// </summary>
        public SitePage PostBack(SitePage page, string button, IDictionary<string, string> fields = null)
        {
            List<KeyValuePair<string, string>> form = ReadForm(page.Html);
            Apply(form, page.Html, fields);
            string buttonName = FindName(page.Html, button);
            if (IsImageButton(page.Html, buttonName))
            {
                // A browser sends an image button as the click's coordinates, name.x and name.y.
                form.Add(new KeyValuePair<string, string>(buttonName + ".x", "1"));
                form.Add(new KeyValuePair<string, string>(buttonName + ".y", "1"));
            }
            else
            {
                form.Add(new KeyValuePair<string, string>(buttonName, InputValue(page.Html, buttonName) ?? string.Empty));
            }
            return Post(page, form);
        }

        /// <summary>
        /// Posts the page's form back as a press of <paramref name="button"/> with a file chosen in the
        /// file input <paramref name="fileInput"/>, as a browser sends it: multipart/form-data.
        /// </summary>
        public SitePage PostBackFile(SitePage page, string button, string fileInput, string fileName, byte[] content, IDictionary<string, string> fields = null)
        {
            List<KeyValuePair<string, string>> form = ReadForm(page.Html);
            Apply(form, page.Html, fields);
            string buttonName = FindName(page.Html, button);
            form.Add(new KeyValuePair<string, string>(buttonName, InputValue(page.Html, buttonName) ?? string.Empty));
            string boundary = "----PrintControlTests" + Guid.NewGuid().ToString("N");
            using (var body = new MemoryStream())
            {
                foreach (KeyValuePair<string, string> field in form)
                {
                    Write(body, "--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + field.Key + "\"\r\n\r\n" + field.Value + "\r\n");
                }
                Write(body, "--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + FindName(page.Html, fileInput) + "\"; filename=\"" + fileName
                    + "\"\r\nContent-Type: application/octet-stream\r\n\r\n");
                body.Write(content, 0, content.Length);
                Write(body, "\r\n--" + boundary + "--\r\n");
                return Send(FormAction(page), body.ToArray(), "multipart/form-data; boundary=" + boundary);
            }
        }

        /// <summary>
        /// Posts the form back as __doPostBack does for a LinkButton or an AutoPostBack control
        /// with server ID <paramref name="control"/>.
        /// </summary>
        public SitePage PostBackEvent(SitePage page, string control, IDictionary<string, string> fields = null, string argument = "")
        {
            List<KeyValuePair<string, string>> form = ReadForm(page.Html);
            Apply(form, page.Html, fields);
            Match target = Regex.Matches(page.Html, @"__doPostBack\(\\?&#39;([^&\\]+)\\?&#39;|__doPostBack\('([^']+)'")
                .Cast<Match>()
                .FirstOrDefault(m => EndsWithId(Group(m), control));
            if (target == null)
            {
                throw new InvalidOperationException("No postback target " + control + " on " + page.Url);
            }
            Set(form, "__EVENTTARGET", Group(target));
            Set(form, "__EVENTARGUMENT", argument);
            return Post(page, form);
        }

        /// <summary>
        /// Logs in through Default.aspx (admin or user); returns the page the log-in leads to.
        /// </summary>
        public SitePage LogIn(string userName, string password, string query = "")
        {
            SitePage login = Get("Default.aspx" + query);
            return PostBack(login, "btnLogin", new Dictionary<string, string>
            {
                { "txtUserName", userName },
                { "txtPassword", password },
            });
        }

        private SitePage Post(SitePage page, List<KeyValuePair<string, string>> form)
        {
            string body = string.Join("&", form.Select(p => WebUtility.UrlEncode(p.Key) + "=" + WebUtility.UrlEncode(p.Value)));
            return Send(FormAction(page), body);
        }

        private static Uri FormAction(SitePage page)
        {
            Match action = Regex.Match(page.Html, @"<form[^>]*\saction=""([^""]*)""", RegexOptions.IgnoreCase);
            return action.Success ? new Uri(page.Url, WebUtility.HtmlDecode(action.Groups[1].Value)) : page.Url;
        }

        private static void Write(Stream stream, string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }

        private SitePage Send(Uri url, string body)
        {
            return Send(url, body == null ? null : Encoding.UTF8.GetBytes(body), "application/x-www-form-urlencoded");
        }

        private SitePage Send(Uri url, byte[] body, string contentType)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.CookieContainer = cookies;
            request.AllowAutoRedirect = true;
            request.Timeout = 300000;
            request.UserAgent = "Mozilla/5.0 (PrintControl tests)";
            if (body != null)
            {
                request.Method = "POST";
                request.ContentType = contentType;
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(body, 0, body.Length);
                }
            }
            HttpWebResponse response;
            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException e) when (e.Response != null)
            {
                response = (HttpWebResponse)e.Response;
            }
            using (response)
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return new SitePage { Status = (int)response.StatusCode, Url = response.ResponseUri, Html = reader.ReadToEnd() };
            }
        }

        /// <summary>
        /// The fields a browser sends for the first form: hidden, text and password inputs,
        /// checked check boxes and radio buttons, selected options and text areas (no buttons).
        /// </summary>
        private static List<KeyValuePair<string, string>> ReadForm(string html)
        {
            var form = new List<KeyValuePair<string, string>>();
            foreach (Match input in Regex.Matches(html, @"<input\b[^>]*>", RegexOptions.IgnoreCase))
            {
                string tag = input.Value;
                string name = Attribute(tag, "name");
                string type = (Attribute(tag, "type") ?? "text").ToLowerInvariant();
                if (name == null || type == "submit" || type == "button" || type == "image" || type == "reset" || type == "file")
                {
                    continue;
                }
                if ((type == "checkbox" || type == "radio") && !Regex.IsMatch(tag, @"\schecked\b", RegexOptions.IgnoreCase))
                {
                    continue;
                }
                form.Add(new KeyValuePair<string, string>(name, Attribute(tag, "value") ?? (type == "checkbox" ? "on" : string.Empty)));
            }
            foreach (Match select in Regex.Matches(html, @"<select\b([^>]*)>(.*?)</select>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
            {
                string name = Attribute(select.Groups[1].Value, "name");
                MatchCollection options = Regex.Matches(select.Groups[2].Value, @"<option\b([^>]*)>", RegexOptions.IgnoreCase);
                Match chosen = options.Cast<Match>().FirstOrDefault(o => Regex.IsMatch(o.Value, @"\sselected\b", RegexOptions.IgnoreCase))
                    ?? options.Cast<Match>().FirstOrDefault();
                if (name != null && chosen != null)
                {
                    form.Add(new KeyValuePair<string, string>(name, Attribute(chosen.Value, "value") ?? string.Empty));
                }
            }
            foreach (Match area in Regex.Matches(html, @"<textarea\b([^>]*)>(.*?)</textarea>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
            {
                string name = Attribute(area.Groups[1].Value, "name");
                if (name != null)
                {
                    // A browser drops the one line break that follows <textarea>.
                    form.Add(new KeyValuePair<string, string>(name, WebUtility.HtmlDecode(Regex.Replace(area.Groups[2].Value, "^\r?\n", ""))));
                }
            }
            return form;
        }

        private static void Apply(List<KeyValuePair<string, string>> form, string html, IDictionary<string, string> fields)
        {
            if (fields == null)
            {
                return;
            }
            foreach (KeyValuePair<string, string> field in fields)
            {
                Set(form, FindName(html, field.Key), field.Value);
            }
        }

        private static void Set(List<KeyValuePair<string, string>> form, string name, string value)
        {
            form.RemoveAll(p => p.Key == name);
            if (value != null)
            {
                form.Add(new KeyValuePair<string, string>(name, value));
            }
        }

        /// <summary>
        /// The form field name of the control with this server ID (e.g. "ctl00$ContentPlaceHolder$txtPwd").
        /// </summary>
        private static string FindName(string html, string id)
        {
            string name = Regex.Matches(html, @"\sname=""([^""]+)""", RegexOptions.IgnoreCase)
                .Cast<Match>()
                .Select(m => WebUtility.HtmlDecode(m.Groups[1].Value))
                .FirstOrDefault(n => EndsWithId(n, id));
            if (name == null)
            {
                throw new InvalidOperationException("No form field " + id + " in the page:\n" + html);
            }
            return name;
        }

        private static bool EndsWithId(string name, string id)
        {
            return name == id || name.EndsWith("$" + id, StringComparison.Ordinal);
        }

        private static bool IsImageButton(string html, string name)
        {
            return Regex.Matches(html, @"<input\b[^>]*>", RegexOptions.IgnoreCase)
                .Cast<Match>()
                .Any(m => Attribute(m.Value, "name") == name && string.Equals(Attribute(m.Value, "type"), "image", StringComparison.OrdinalIgnoreCase));
        }

        private static string InputValue(string html, string name)
        {
            Match input = Regex.Matches(html, @"<input\b[^>]*>", RegexOptions.IgnoreCase)
                .Cast<Match>()
                .FirstOrDefault(m => Attribute(m.Value, "name") == name);
            return input == null ? null : Attribute(input.Value, "value");
        }

        private static string Attribute(string tag, string attribute)
        {
            Match m = Regex.Match(tag, @"\s" + attribute + @"\s*=\s*(?:""([^""]*)""|'([^']*)')", RegexOptions.IgnoreCase);
            return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value) : null;
        }

        private static string Group(Match m)
        {
            return m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value;
        }
    }
}
