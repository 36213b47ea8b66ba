// Stand-in for the game's HTTP server: answers every request the game sends, from per-user state
// kept in memory, on 127.0.0.1 at the port given on the command line. Replies are JSON
// {"status":200,"data":{...}}; a refused request gets another status.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading;

public class GameServer
{
    public class User
    {
        public string userId;
        public string token;
        public int hongbao;
        public int hongbaoCashOut;
        public int adCount = 10;
        public int zhuanpanCount = 5;
        public int withdraw = 1;
        public int wxFlag = -1;
        public int cardFlag = 2;
        public int randomNum = 30;
        public List<object> orders = new List<object>();
    }

    public static readonly Dictionary<string, User> users = new Dictionary<string, User>();
    public static Random random = new Random();
    static readonly byte[] headImage = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8BQDwAEhQGAhKmMIQAAAABJRU5ErkJggg==");

    public static void Main(string[] args)
    {
        Start(int.Parse(args[0]));
        Console.WriteLine("game server stand-in on http://127.0.0.1:" + args[0]);
        Thread.Sleep(Timeout.Infinite);
    }

    public static HttpListener Start(int port)
    {
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        new Thread(() =>
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (HttpListenerException) { return; }
                Serve(context);
            }
        }) { IsBackground = true }.Start();
        return listener;
    }

    static void Serve(HttpListenerContext context)
    {
        HttpListenerResponse response = context.Response;
        response.KeepAlive = false;
        byte[] body;
        string path = context.Request.Url.AbsolutePath;
        if (path == "/head.png")
        {
            response.ContentType = "image/png";
            body = headImage;
        }
        else if (path == "/api")
        {
            string reply;
            lock (users) reply = Answer(context.Request.QueryString, "http://" + context.Request.Url.Authority + "/head.png");
            Console.WriteLine("[server] " + context.Request.Url.Query + " -> " + reply);
            response.ContentType = "application/json";
            body = Encoding.UTF8.GetBytes(reply);
        }
        else
        {
            response.StatusCode = 404;
            body = Encoding.UTF8.GetBytes("not found: " + path);
        }
        response.OutputStream.Write(body, 0, body.Length);
        response.Close();
    }

    static string Answer(NameValueCollection query, string headUrl)
    {
        switch (query["key"])
        {
            case "1001":
                return string.IsNullOrEmpty(query["opToken"]) ? Refuse(400) : Reply(Login(NewUser(), null));
            case "1003":
                if (string.IsNullOrEmpty(query["code"])) return Refuse(400);
                User wxUser = NewUser();
                wxUser.wxFlag = 1;
                return Reply(Login(wxUser, headUrl));
        }
        if (query["userId"] == null || !users.TryGetValue(query["userId"], out User user) || user.token != query["token"])
        {
            return Refuse(401);
        }
        switch (query["key"])
        {
            case "1002":
                return Reply(Login(user, null));
            case "1004":
                user.wxFlag = 1;
                return Reply(Login(user, headUrl));
            case "1005":
                return Reply(new { user.wxFlag, user.cardFlag, user.hongbaoCashOut, user.hongbao, user.adCount, user.zhuanpanCount, user.withdraw, user.randomNum, stepsNum = 0 });
            case "1006":
                user.adCount = Math.Max(0, user.adCount - 1);
                return Reply(new { user.adCount });
            case "1007":
                if (user.adCount <= 0) return Refuse(403);
                int reward = random.Next(10, 51);
                user.hongbao += reward;
                user.adCount--;
                return Reply(new { user.hongbao, rewardhongbao = reward, user.adCount });
            case "1008":
                return Spin(user);
            case "1009":
                int amount = user.withdraw * 100;
                if (user.wxFlag != 1 || user.hongbao < amount) return Refuse(403);
                user.hongbao -= amount;
                user.hongbaoCashOut += amount;
                string orderId = DateTime.Now.ToString("yyyyMMddHHmmss") + user.userId + user.orders.Count;
                user.orders.Add(new { orderId, state = 1, date = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds().ToString(), type = 2, gettime = amount });
                return Reply(new { orderId, state = 1 });
            case "1010":
                return Reply(new { orderList = user.orders });
            case "1011":
                return Reply(new { user.hongbaoCashOut, user.hongbao });
        }
        return Refuse(404);
    }

    /// <summary>
    /// The wheel has six slots: 1 and 6 a red envelope, 2 a life, 3 to 5 the props of that number.
    /// A red envelope is paid into the balance here; a life is granted by the game.
    /// </summary>
    static string Spin(User user)
    {
        if (user.zhuanpanCount <= 0 || user.adCount <= 0) return Refuse(403);
        int index = random.Next(1, 7);
        int propId = index == 6 ? 1 : index;
        int rewardNum = propId == 1 ? random.Next(10, 51) : 1;
        if (propId == 1) user.hongbao += rewardNum;
        user.zhuanpanCount--;
        user.adCount--;
        return Reply(new { index, propId, rewardNum, lastNum = user.zhuanpanCount, user.zhuanpanCount, user.adCount });
    }

    static User NewUser()
    {
        User user = new User { userId = (10001 + users.Count).ToString(), token = Guid.NewGuid().ToString("N") };
        users[user.userId] = user;
        return user;
    }

    static object Login(User user, string headUrl)
    {
        if (headUrl == null) return new { user.userId, user.token };
        return new { user.userId, user.token, wxUserInfo = new { nickname = "wx" + user.userId, headimgurl = headUrl } };
    }

    static string Reply(object data)
    {
        return JsonSerializer.Serialize(new { status = 200, data });
    }

    static string Refuse(int status)
    {
        return JsonSerializer.Serialize(new { status });
    }
}
