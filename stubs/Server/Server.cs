// Stand-in for the game's account and news server, not the real one: a small HTTP server on port
// 80 of this machine that answers usercreate.php, userlogin.php, userstats.php and news.php,
// whatever folder precedes them. Users ("id<TAB>name<TAB>password<TAB>BP", one a line) and the
// news ("header|text", one line) are plain text files in the data folder named on the command line.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;

public static class Server
{
    public static void Main(string[] args)
    {
        string folder = args.Length > 0 ? args[0] : "data";
        Start(folder);
        Console.WriteLine("Server stand-in on http://localhost/, data in " + Path.GetFullPath(folder));
        Thread.Sleep(Timeout.Infinite);
    }

    public static HttpListener Start(string folder)
    {
        var listener = new HttpListener();
        listener.Prefixes.Add("http://localhost:80/");
        listener.Start();
        var serve = new Thread(() =>
        {
            while (listener.IsListening)
            {
                Handle(listener.GetContext(), folder);
            }
        });
        serve.IsBackground = true;
        serve.Start();
        return listener;
    }

    static void Handle(HttpListenerContext context, string folder)
    {
        string answer;
        try
        {
            string page = context.Request.Url.Segments[context.Request.Url.Segments.Length - 1];
            NameValueCollection form = HttpUtility.ParseQueryString(new StreamReader(context.Request.InputStream).ReadToEnd());
            answer = Answer(page, form, folder);
            if (answer == null)
            {
                context.Response.StatusCode = 404;
                answer = "No such page";
            }
        }
        catch (Exception e)
        {
            context.Response.StatusCode = 500;
            answer = e.Message;
        }
        byte[] body = Encoding.UTF8.GetBytes(answer);
        context.Response.OutputStream.Write(body, 0, body.Length);
        context.Response.Close();
    }

    static string Answer(string page, NameValueCollection form, string folder)
    {
        string usersfile = Path.Combine(folder, "users.txt");
        var users = new List<string[]>();
        if (File.Exists(usersfile))
        {
            foreach (string line in File.ReadAllLines(usersfile))
            {
                if (line != "")
                {
                    users.Add(line.Split('\t'));
                }
            }
        }
        if (page == "usercreate.php")
        {
            int id = 1;
            foreach (string[] user in users)
            {
                id = Math.Max(id, int.Parse(user[0]) + 1);
            }
            File.AppendAllText(usersfile, id + "\t" + form["usernamePost"] + "\t" + form["passwordPost"] + "\t0\n");
            return "User created";
        }
        if (page == "userlogin.php")
        {
            foreach (string[] user in users)
            {
                if (user[1] == form["usernamePost"] && user[2] == form["passwordPost"])
                {
                    return user[0];
                }
            }
            return "Wrong username or password";
        }
        if (page == "userstats.php")
        {
            foreach (string[] user in users)
            {
                if (user[0] == form["UserIDPost"])
                {
                    return user[3];
                }
            }
            return "No user with this id";
        }
        if (page == "news.php")
        {
            return File.ReadAllText(Path.Combine(folder, "news.txt")).Trim();
        }
        return null;
    }
}
