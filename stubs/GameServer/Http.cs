// Stand-in for the game's server: HTTP (LuaBehaviour RC4, NetSender plain, message center hex+AES, statistics GETs, files, pushes).
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Web;

namespace GameServer
{
    public partial class Server
    {
        // One request per connection. Routes by path: /files/<name> a file of FilesDir (404 if missing);
        // /rc4... RC4 body, reply RC4(1 + "echo:" + text); /center... hex of AES(act + body), reply hex of
        // AES(act + 1 + "echo:" + body); /push?session=ID&act=N&mark=N&text=T calls Push, reply "true" or "false";
        // anything else 1 + "echo:" + text. text: the body, or the target if empty.
        async Task HandleHttp(NetworkStream s)
        {
            string[] lines = (await ReadHead(s)).Split("\r\n");
            string[] first = lines[0].Split(' ');
            int len = 0;
            foreach (string line in lines)
            {
                if (line.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase)) len = int.Parse(line.Substring(15).Trim());
                if (line.StartsWith("Expect:", StringComparison.OrdinalIgnoreCase)) await s.WriteAsync(Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n"));
            }
            byte[] body = await Read(s, len);
            Requests.Enqueue(first[0] + " " + first[1]);
            int code = 200;
            string type = "application/octet-stream";
            byte[] reply = Answer(first[1], body, ref code, ref type);
            await s.WriteAsync(Encoding.ASCII.GetBytes("HTTP/1.1 " + code + (code == 200 ? " OK" : " Not Found") + "\r\nContent-Type: " + type
                + "\r\nContent-Length: " + reply.Length + "\r\nConnection: close\r\n\r\n"));
            await s.WriteAsync(reply.AsMemory(0, Math.Min(reply.Length, CutBodyAt)));
        }

        byte[] Answer(string target, byte[] body, ref int code, ref string type)
        {
            string path = target.Split('?')[0];
            if (path.StartsWith("/files/"))
            {
                string dir = FilesDir == null ? null : Path.TrimEndingDirectorySeparator(Path.GetFullPath(FilesDir)) + Path.DirectorySeparatorChar;
                string file = dir == null ? null : Path.GetFullPath(Path.Combine(dir, Uri.UnescapeDataString(path.Substring(7))));
                if (file == null || !file.StartsWith(dir) || !File.Exists(file))
                {
                    code = 404;
                    return Utf("not found");
                }
                string ext = Path.GetExtension(file).ToLowerInvariant();
                type = ext == ".png" ? "image/png" : ext == ".gif" ? "image/gif" : ext == ".jpg" || ext == ".jpeg" ? "image/jpeg" : type;
                return File.ReadAllBytes(file);
            }
            if (path == "/push")
            {
                NameValueCollection q = HttpUtility.ParseQueryString(target.Substring(path.Length));
                type = "text/plain";
                return Utf(Push(q["session"], short.Parse(q["act"]), short.Parse(q["mark"]), q["text"]) ? "true" : "false");
            }
            if (path.StartsWith("/rc4"))
            {
                byte[] key = Utf(Rc4Key);
                return Rc4(key, Cat(new byte[] { 1 }, Utf("echo:" + Text(target, Rc4(key, body)))));
            }
            if (path.StartsWith("/center"))
            {
                byte[] key = MD5.HashData(Utf(HttpAesKey));
                byte[] data = Aes(key, Convert.FromHexString(Encoding.ASCII.GetString(body)), false);
                type = "text/plain";
                return Encoding.ASCII.GetBytes(Convert.ToHexString(Aes(key, Cat(data[..2], new byte[] { 1 }, Utf("echo:"), data[2..]), true)));
            }
            return Cat(new byte[] { 1 }, Utf("echo:" + Text(target, body)));
        }

        static string Text(string target, byte[] body) { return body.Length > 0 ? Encoding.UTF8.GetString(body) : target; }
    }
}
