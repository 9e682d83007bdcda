// i-STAT/DE stand-in (stands in for the i-STAT/DE host program's web service, iSTATDMI/iSTATDMIWS.asmx,
// which can't be had here): a SOAP 1.1 listener on 127.0.0.1 for the operations the DE link (035/055)
// calls. It answers from its folder (ISTATDE_DATA, out/istatde-data):
//   unsent/*.xml   test records waiting to be sent: a DataSet written as XML (DataSet.WriteXml, with or
//                  without its schema) of the tables TestRecords, Analytes and ExtraItems below. A record
//                  handed out is pending until acknowledged (then it is taken out of its file; a file
//                  left empty goes to sent/) or set unsent again.
//   settings.txt   Name=Value lines: the configuration settings GetConfigurationSettings gives, and
//                  DeVersion, the version GetDeVersion gives
//   received/      the operator, location/instrument and patient lists the link sends, as sent
// Port: ISTATDE_PORT (8095). The link's URL is http://<iStatDEWebServiceHostName>/iSTATDMI/iSTATDMIWS.asmx.
using System.Data;
using System.Net;
using System.Text;
using System.Xml;

// Each request is taken on the main loop and handed to a thread-pool worker, which reads the first
// element of the SOAP Body as the operation. The worker runs that operation under one lock, so the
// in-memory pending ID set and the data files are changed by one request at a time. The reply text
// is then wrapped in an `<op>Response` envelope, or in a 500 SOAP fault carrying the escaped
// exception message. The pending set lives only in memory, so it starts empty each time the
// process starts. Each operation re-reads the unsent files through Unsent, which loads them into
// Schema's typed tables and sets missing integer fields to 0. A test record's analyte and
// extra-item rows are tied to it by KeyValue. DataSets go out as their schema followed by a
// diffgram inside the named element, and come in through Read, which takes a schema, a diffgram or
// plain rows.
const string Ns = "i-STATDMI";
int port = int.Parse(Environment.GetEnvironmentVariable("ISTATDE_PORT") ?? "8095");
string data = Path.GetFullPath(Environment.GetEnvironmentVariable("ISTATDE_DATA") ?? Path.Combine(AppContext.BaseDirectory, "..", "istatde-data"));
foreach (var d in new[] { "unsent", "sent", "received" }) Directory.CreateDirectory(Path.Combine(data, d));
var gate = new object();
var pending = new HashSet<string>();
var listener = new HttpListener();
listener.Prefixes.Add($"http://127.0.0.1:{port}/iSTATDMI/");
listener.Prefixes.Add($"http://localhost:{port}/iSTATDMI/");
listener.Start();
Console.WriteLine($"i-STAT/DE stand-in on http://127.0.0.1:{port}/iSTATDMI/iSTATDMIWS.asmx, data in {data}");
while (true)
{
    var ctx = listener.GetContext();
    ThreadPool.QueueUserWorkItem(_ => Serve(ctx));
}

void Serve(HttpListenerContext ctx)
{
    string op = "";
    try
    {
        var doc = new XmlDocument();
        doc.Load(ctx.Request.InputStream);
        var body = doc.DocumentElement.ChildNodes.OfType<XmlElement>().First(e => e.LocalName == "Body");
        var req = body.ChildNodes.OfType<XmlElement>().First();
        op = req.LocalName;
        XmlElement Arg(string name) => req.ChildNodes.OfType<XmlElement>().FirstOrDefault(e => e.LocalName == name);
        var reply = new StringBuilder();
        lock (gate) Operation(op, Arg, reply);
        Send(ctx, 200, $"<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"><soap:Body><{op}Response xmlns=\"{Ns}\">{reply}</{op}Response></soap:Body></soap:Envelope>");
        Console.WriteLine($"{DateTime.Now:s} {op}");
    }
    catch (Exception e)
    {
        Console.WriteLine($"{DateTime.Now:s} {op}: {e.Message}");
        Send(ctx, 500, $"<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><soap:Fault><faultcode>soap:Server</faultcode><faultstring>{System.Security.SecurityElement.Escape(e.Message)}</faultstring></soap:Fault></soap:Body></soap:Envelope>");
    }
}

static void Send(HttpListenerContext ctx, int status, string xml)
{
    var bytes = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?>" + xml);
    ctx.Response.StatusCode = status;
    ctx.Response.ContentType = "text/xml; charset=utf-8";
    ctx.Response.ContentLength64 = bytes.Length;
    ctx.Response.OutputStream.Write(bytes);
    ctx.Response.Close();
}

void Operation(string op, Func<string, XmlElement> arg, StringBuilder reply)
{
    void Result(object v) => reply.Append($"<{op}Result>{System.Security.SecurityElement.Escape(Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture))}</{op}Result>");
    switch (op)
    {
        case "GetDeVersion": Result(Settings().GetValueOrDefault("DeVersion", "")); break;
        case "GetConfigurationSettings":
            reply.Append($"<{op}Result><SettingsDE>");
            foreach (var (k, v) in Settings().Where(s => s.Key != "DeVersion"))
                reply.Append($"<SettingDE><SettingName>{Esc(k)}</SettingName><Value>{Esc(v)}</Value></SettingDE>");
            reply.Append($"</SettingsDE></{op}Result>");
            break;
        case "GetNumAllTestRecords": Result(Records().Count()); break;
        case "GetNumUnsentTestRecords": Result(Records().Count(id => !pending.Contains(id))); break;
        case "GetNumPendingTestRecords": Result(Records().Count(pending.Contains)); break;
        case "SetPendingTestRecordsUnsent": case "SetTestRecordsUnsent": pending.Clear(); break;
        case "SetTestRecordUnsent": pending.Remove(arg("asTestRecordID")?.InnerText ?? ""); break;
        case "GetXUnsentTestRecords":
        {
            int n = int.Parse(arg("aiNumTestRecords").InnerText);
            var set = Schema();
            foreach (var (_, file) in Unsent())
                foreach (DataRow r in file.Tables["TestRecords"].Rows)
                {
                    if (set.Tables["TestRecords"].Rows.Count >= n || !pending.Add(Convert.ToString(r["ID"]))) continue;
                    set.Tables["TestRecords"].ImportRow(r);
                    foreach (var t in new[] { "Analytes", "ExtraItems" })
                        foreach (DataRow a in file.Tables[t].Rows) if (Equals(a["KeyValue"], r["KeyValue"])) set.Tables[t].ImportRow(a);
                }
            Result(set.Tables["TestRecords"].Rows.Count);
            reply.Append(Write(set, "atTestRecords"));
            break;
        }
        case "SetTestRecordsAck":
        {
            var acks = Read(arg("atTestRecordsAck"));
            var ok = acks.Tables.Count == 0 ? new HashSet<string>() : acks.Tables[0].Rows.Cast<DataRow>()
                .Where(r => r["Status"] is bool b ? b : bool.Parse(Convert.ToString(r["Status"]))).Select(r => Convert.ToString(r["ID"])).ToHashSet();
            foreach (var (path, file) in Unsent())
            {
                var records = file.Tables["TestRecords"];
                var done = records.Rows.Cast<DataRow>().Where(r => ok.Contains(Convert.ToString(r["ID"]))).ToList();
                if (done.Count == 0) continue;
                var keys = done.Select(r => r["KeyValue"]).ToList();
                foreach (var t in new[] { "Analytes", "ExtraItems" })
                    foreach (var a in file.Tables[t].Rows.Cast<DataRow>().Where(a => keys.Contains(a["KeyValue"])).ToList()) file.Tables[t].Rows.Remove(a);
                foreach (var r in done) { pending.Remove(Convert.ToString(r["ID"])); records.Rows.Remove(r); }
                if (records.Rows.Count == 0) File.Move(path, Path.Combine(data, "sent", Path.GetFileName(path)), true);
                else file.WriteXml(path, XmlWriteMode.WriteSchema);
            }
            Result(ok.Count);
            break;
        }
        case "SetOperatorsAll": case "SetOperatorsOne": case "SetLocationsInstrumentsAll": case "SetLocationsInstrumentsOne": case "SetPatientsAll": case "SetPatientsOne":
        {
            var given = arg("atOperatorData") ?? arg("atLocationInstrumentData") ?? arg("atPatientData");
            string name = op.StartsWith("SetOperators") ? "operators" : op.StartsWith("SetLocations") ? "locationsinstruments" : "patients";
            File.WriteAllText(Path.Combine(data, "received", name + ".xml"), given?.OuterXml ?? "");
            if (!op.StartsWith("SetPatients")) Result(0); // the DE answers 0 for a list it took
            break;
        }
        case "GetOperators": case "GetLocationsInstruments":
        {
            string name = op == "GetOperators" ? "operators" : "locationsinstruments", file = Path.Combine(data, "received", name + ".xml");
            var set = new DataSet();
            if (File.Exists(file) && new FileInfo(file).Length > 0) { var x = new XmlDocument(); x.Load(file); set = Read(x.DocumentElement); }
            Result(set.Tables.Cast<DataTable>().Sum(t => t.Rows.Count));
            reply.Append(Write(set, op == "GetOperators" ? "atOperatorData" : "atInstLocData"));
            break;
        }
        default: throw new InvalidOperationException($"The i-STAT/DE stand-in does not take {op}.");
    }
}

static string Esc(string s) => System.Security.SecurityElement.Escape(s);

Dictionary<string, string> Settings()
{
    string file = Path.Combine(data, "settings.txt");
    var d = new Dictionary<string, string>();
    if (File.Exists(file))
        foreach (var line in File.ReadAllLines(file))
            if (line.IndexOf('=') is int i and > 0 && !line.TrimStart().StartsWith("#")) d[line[..i].Trim()] = line[(i + 1)..].Trim();
    return d;
}

// The DE's record tables, typed as the DE gives them.
static DataSet Schema()
{
    var ds = new DataSet("TestRecordsDE");
    var t = ds.Tables.Add("TestRecords");
    foreach (var c in "ID MethodName TestType PanelName PatientID PatientName OperatorID Institution LocationCode LocationName SerialNumber Department CommentText".Split(' ')) t.Columns.Add(c, typeof(string));
    foreach (var c in "KeyValue MethodID TestTypeID PanelID OperatorCertified ReceiveDelta sentStatus".Split(' ')) t.Columns.Add(c, typeof(int));
    t.Columns.Add("TestDateTime", typeof(DateTime));
    var a = ds.Tables.Add("Analytes");
    a.Columns.Add("KeyValue", typeof(int));
    foreach (var c in "Label InterfaceLabel Value Units RefHi RefLo ActHi ActLo AMRHi AMRLo CtrlHi CtrlLo".Split(' ')) a.Columns.Add(c, typeof(string));
    foreach (var c in "AMRFlag CtrlFlag ValueType".Split(' ')) a.Columns.Add(c, typeof(int));
    var x = ds.Tables.Add("ExtraItems");
    x.Columns.Add("KeyValue", typeof(int));
    foreach (var c in "Label InterfaceLabel Value".Split(' ')) x.Columns.Add(c, typeof(string));
    return ds;
}

IEnumerable<string> Records() => Unsent().SelectMany(f => f.Set.Tables["TestRecords"].Rows.Cast<DataRow>().Select(r => Convert.ToString(r["ID"])));

// The unsent record files, each read into the DE's typed tables (a number the file leaves out is 0).
List<(string Path, DataSet Set)> Unsent()
{
    var list = new List<(string, DataSet)>();
    foreach (var path in Directory.GetFiles(Path.Combine(data, "unsent"), "*.xml").OrderBy(p => p))
    {
        var ds = Schema();
        ds.ReadXml(path, XmlReadMode.IgnoreSchema);
        foreach (DataTable t in ds.Tables)
            foreach (DataRow r in t.Rows)
                foreach (DataColumn c in t.Columns)
                    if (c.DataType == typeof(int) && r[c] == DBNull.Value) r[c] = 0;
        list.Add((path, ds));
    }
    return list;
}

// A DataSet as the .asmx writes it inside an element: its schema, then its rows as a diffgram.
static string Write(DataSet ds, string element)
{
    var sb = new StringBuilder();
    using (var w = XmlWriter.Create(sb, new XmlWriterSettings { OmitXmlDeclaration = true, ConformanceLevel = ConformanceLevel.Fragment }))
    {
        w.WriteStartElement(element, Ns);
        ds.WriteXmlSchema(w);
        ds.WriteXml(w, XmlWriteMode.DiffGram);
        w.WriteEndElement();
    }
    return sb.ToString();
}

// A DataSet sent inside an element: its schema, if given, then its rows (a diffgram or plain).
static DataSet Read(XmlElement e)
{
    var ds = new DataSet();
    if (e == null) return ds;
    foreach (var child in e.ChildNodes.OfType<XmlElement>())
        if (child.LocalName == "schema") ds.ReadXmlSchema(new XmlNodeReader(child));
        else ds.ReadXml(new XmlNodeReader(child), child.LocalName == "diffgram" ? XmlReadMode.DiffGram : XmlReadMode.InferSchema);
    return ds;
}
