// Stand-in for the upgrade web service that upgrade.exe asks: that server can't be had here.
// Start: mono UpgradeWebService.exe <prefix, e.g. http://127.0.0.1:8731/> <folder>
// It answers the SOAP 1.1 operations GetUpgradeVersion and GetUpgradeFileName from the folder's
// LogAnalysiser.exe (its assembly version, and the URL under which this stub serves that file;
// both empty when the folder holds none), and serves the file itself to a GET of that URL.
using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Security;
using System.Text;

static class Program
{
    static void Main(string[] args)
    {
        string prefix = args[0];
        string file = Path.Combine(Path.GetFullPath(args[1]), "LogAnalysiser.exe");
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add(prefix);
        listener.Start();
        Console.WriteLine("Listening on " + prefix);
        while (true)
        {
            HttpListenerContext context = listener.GetContext();
            try
            {
                Answer(context, prefix, file);
                context.Response.Close();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e.Message);
                context.Response.Abort();
            }
        }
    }

    static void Answer(HttpListenerContext context, string prefix, string file)
    {
        HttpListenerResponse response = context.Response;
        // The request is read whole before the answer, or closing the connection may reset it.
        context.Request.InputStream.CopyTo(Stream.Null);
        bool exists = File.Exists(file);
        if (context.Request.HttpMethod == "GET")
        {
            if (!exists || !context.Request.Url.AbsolutePath.EndsWith("/LogAnalysiser.exe"))
            {
                response.StatusCode = 404;
                return;
            }
            byte[] bytes = File.ReadAllBytes(file);
            response.ContentType = "application/octet-stream";
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
            return;
        }

        string operation = (context.Request.Headers["SOAPAction"] ?? "").Trim('"');
        string result;
        if (operation == "http://tempuri.org/GetUpgradeVersion")
            result = exists ? AssemblyName.GetAssemblyName(file).Version.ToString() : "";
        else if (operation == "http://tempuri.org/GetUpgradeFileName")
            result = exists ? prefix + "LogAnalysiser.exe" : "";
        else
        {
            response.StatusCode = 400;
            return;
        }
        string name = operation.Substring("http://tempuri.org/".Length);
        string envelope = "<?xml version=\"1.0\" encoding=\"utf-8\"?>"
            + "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
            + "<" + name + "Response xmlns=\"http://tempuri.org/\"><" + name + "Result>" + SecurityElement.Escape(result)
            + "</" + name + "Result></" + name + "Response></soap:Body></soap:Envelope>";
        byte[] body = Encoding.UTF8.GetBytes(envelope);
        response.ContentType = "text/xml; charset=utf-8";
        response.ContentLength64 = body.Length;
        response.OutputStream.Write(body, 0, body.Length);
    }
}
