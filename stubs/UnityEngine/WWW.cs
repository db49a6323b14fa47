// Stand-in for the Unity engine, not Unity itself: WWW and WWWForm as plain HTTP requests.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

        /// <summary>
        /// The answer; empty, with error set, when there is none.
        /// </summary>
        public string text = "";
        public string error;

        /// <summary>
        /// The request finishes inside the constructor, blocking up to the ten-second timeout,
        /// while Unity's WWW returns at once and completes in the background.
        /// </summary>
        public WWW(string url)
        {
            Send(() => client.GetAsync(url));
        }

        public WWW(string url, WWWForm form)
        {
            Send(() => client.PostAsync(url, new FormUrlEncodedContent(form.fields)));
        }

        void Send(Func<Task<HttpResponseMessage>> request)
        {
            try
            {
                HttpResponseMessage response = request().Result;
                text = response.Content.ReadAsStringAsync().Result;
                if (!response.IsSuccessStatusCode)
                {
                    error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (AggregateException e)
            {
                error = e.InnerException.Message;
            }
        }
    }

    public class WWWForm
    {
        internal List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value)
        {
            fields.Add(new KeyValuePair<string, string>(fieldName, value));
        }

        public void AddField(string fieldName, int i)
        {
            AddField(fieldName, i.ToString());
        }
    }
}
