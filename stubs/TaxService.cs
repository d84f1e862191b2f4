// Stand-in for the tax service, which cannot be reached here: prints each posted body on its own line
// and answers 200.
using System;
using System.IO;
using System.Net;

var listener = new HttpListener();
listener.Prefixes.Add("http://127.0.0.1:5005/");
listener.Start();

while (true)
{
    var context = listener.GetContext();
    Console.WriteLine(new StreamReader(context.Request.InputStream).ReadToEnd());
    context.Response.Close();
}
