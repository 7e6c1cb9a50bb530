/*
 * Carries a byte stream over HTTP by tunnelling it through one URL. Open builds that URL and
 * applies credentials and timeouts. Write PUTs each block and learns the session id from the JSON
 * reply, Read GETs up to a given number of bytes for that session, and Close posts an end request
 * and resets the session. FSessionId holds "0" until a Write succeeds, and Read, Write and Close
 * all send it as the dss parameter, so a Read before any Write sends dss=0. The actual HTTP work
 * goes through the TDSHTTPClient created by InitHTTPClient.
 */
using System;
using System.Diagnostics;
using Elrevia.Vcl;
using ZaldeTix;
using System.Runtime;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using ZaldeTix.Units;
using Elrevia.Vcl.Units;


namespace ZaldeTix
{
    [TUnitName("ZaldeTix.DSHTTPLayer")]
#line 358 "DSHTTPLayer.pas"
public class TDBXHTTPLayer : TDBXCommunicationLayer, IDisposable
    {
        /// <summary>
        /// Open builds this full tunnel URL; every request goes to it, and Info returns it.
        /// </summary>
        protected internal string FURITunnel;

        protected internal string FSessionId;

        protected internal TDSHTTPClient Fhttp;

        protected internal bool Disposed_;

        /// <summary>
        /// The constructor calls this, so an override runs before any subclass constructor body and
        /// cannot rely on fields that body sets.
        /// </summary>
        protected internal virtual void InitHTTPClient()
        { 
#line 452 "DSHTTPLayer.pas"
Fhttp=new NET_HTTPClient();}

        /// <summary>
        /// Open puts this at the start of the tunnel URL, so overriding it changes the scheme of
        /// every request.
        /// </summary>
        protected internal virtual string HTTPProtocol()
        {string result = default(string);
 
#line 448 "DSHTTPLayer.pas"
result="http";
#line 449 "DSHTTPLayer.pas"
return result;}

        public TDBXHTTPLayer()
        { 
#line 441 "DSHTTPLayer.pas"
FSessionId="0";
#line 442 "DSHTTPLayer.pas"
InitHTTPClient();}

        [TIdentifier("Destroy")]
        public virtual void Dispose()
        {
#line 445 "DSHTTPLayer.pas"
if(!Disposed_ )
        { 
#line 446 "DSHTTPLayer.pas"
// Close runs first because it still needs Fhttp to post the end-of-session request.
Close();
#line 446 "DSHTTPLayer.pas"
// FreeAndNil takes an object by ref, so the field goes through a local and is copied back, which
// leaves Fhttp null.
object http=Fhttp;
#line 446 "DSHTTPLayer.pas"
SysUtils.FreeAndNil(ref http);
#line 446 "DSHTTPLayer.pas"
Fhttp=http as TDSHTTPClient;
#line 447 "DSHTTPLayer.pas"
Disposed_=true;
        }}
        
        /// <summary>
        /// A session id of "0" means there is no session, so nothing is sent. Otherwise the id is
        /// posted with a leading minus; for example, id 42 sends the form body "dss=-42".
        /// </summary>
        public override void Close()
        {
#line 422 "DSHTTPLayer.pas"
if(FSessionId!="0")
        { var data=new TStringList();
#line 422 "DSHTTPLayer.pas"
((TStrings)(data)).set_Values("dss","-"+ FSessionId);
#line 423 "DSHTTPLayer.pas"
try
            {try
                {
#line 424 "DSHTTPLayer.pas"
// Any failure here is swallowed, so closing always reaches the reset of the session id below.
Fhttp.Post(FURITunnel,data);
                }
                catch(Exception E2)
                {}}
            finally
            {
#line 422 "DSHTTPLayer.pas"
((TStrings)(data)).Free();
            }
#line 427 "DSHTTPLayer.pas"
FSessionId="0";}}
        
        public override void Open(
        [In]TDBXProperties DBXProperties)
        {
#line 263 "DSHTTPLayer.pas"
// Any previous session is ended before its URL is replaced.
Close();
#line 275 "DSHTTPLayer.pas"
var path=DBXProperties["URLPath"];
#line 1 "DSHTTPLayer.pas"
if(!string.IsNullOrEmpty(path))
            { 
#line 277 "DSHTTPLayer.pas"
path=path+
"/";}
#line 280 "DSHTTPLayer.pas"
string dataContext=DBXProperties["DatasnapContext"];
#line 281 "DSHTTPLayer.pas"
Debug.Assert(dataContext!=null&&dataContext.Length>0);
#line 282 "DSHTTPLayer.pas"
if(dataContext=="/")
            { 
#line 283 "DSHTTPLayer.pas"
dataContext=SysUtils.EmptyStr;}
#line 1 "DSHTTPLayer.pas"
else
#line 284 "DSHTTPLayer.pas"
if(dataContext[dataContext.Length-1 ]!='/' )
            { 
#line 285 "DSHTTPLayer.pas"
dataContext=dataContext+
"/";}
#line 288 "DSHTTPLayer.pas"
FURITunnel=SysUtils.Format(
#line 288 "DSHTTPLayer.pas"
"%s://%s:%s/%s%stunnel",new object[]{HTTPProtocol(),DBXProperties["HostName"],DBXProperties["Port"],
#line 289 "DSHTTPLayer.pas"
path,dataContext});
#line 291 "DSHTTPLayer.pas"
FSessionId="0";
#line 295 "DSHTTPLayer.pas"
string authScheme;
#line 296 "DSHTTPLayer.pas"
string pwd;
#line 297 "DSHTTPLayer.pas"
string user;
#line 1 "DSHTTPLayer.pas"
string timeout;
#line 298 "DSHTTPLayer.pas"
authScheme=DBXProperties["DSAuthenticationScheme"];
#line 1 "DSHTTPLayer.pas"
// Credentials are only set for a case-insensitive "basic" scheme with a non-empty user. Otherwise
// any credentials set by an earlier Open stay on the client.
if(SysUtils.SameText(authScheme,"basic" ))
        { 
#line 300 "DSHTTPLayer.pas"
user=DBXProperties["DSAuthenticationUser"];
#line 301 "DSHTTPLayer.pas"
pwd=DBXProperties["DSAuthenticationPassword"];
#line 302 "DSHTTPLayer.pas"
if(!string.IsNullOrEmpty(user))
            { 
#line 303 "DSHTTPLayer.pas"
Fhttp.SetBasicAuthentication(user,pwd);}
#line 1 "DSHTTPLayer.pas"
;}
#line 308 "DSHTTPLayer.pas"
timeout=DBXProperties["ConnectTimeout"];
#line 1 "DSHTTPLayer.pas"
if(string.IsNullOrEmpty(timeout))
            { 
#line 309 "DSHTTPLayer.pas"
ConnectTimeout=0;}
#line 1 "DSHTTPLayer.pas"
else
        { 
#line 311 "DSHTTPLayer.pas"
ConnectTimeout=SysUtils.StrToInt(timeout);
#line 312 "DSHTTPLayer.pas"
// A negative value is clamped to 0 and not passed on, while any value of 0 or more is passed to
// the client. The read timeout below follows the same rule.
if(ConnectTimeout<0)
            { 
#line 313 "DSHTTPLayer.pas"
ConnectTimeout=0;}
#line 1 "DSHTTPLayer.pas"
else
#line 315 "DSHTTPLayer.pas"
Fhttp.SetConnectTimeout(ConnectTimeout);}
#line 318 "DSHTTPLayer.pas"
timeout=DBXProperties["CommunicationTimeout"];
#line 1 "DSHTTPLayer.pas"
if(string.IsNullOrEmpty(timeout))
            { 
#line 319 "DSHTTPLayer.pas"
CommunicationTimeout=0;}
#line 1 "DSHTTPLayer.pas"
else
        { 
#line 321 "DSHTTPLayer.pas"
CommunicationTimeout=SysUtils.StrToInt(timeout);
#line 322 "DSHTTPLayer.pas"
if(CommunicationTimeout<0)
            { 
#line 323 "DSHTTPLayer.pas"
CommunicationTimeout=0;}
#line 1 "DSHTTPLayer.pas"
else
#line 325 "DSHTTPLayer.pas"
Fhttp.SetReadTimeout(CommunicationTimeout);}}
        
        public override int Read(
        [In]byte[] Buffer,
        [In]int Offset,
        [In]int Count)
        {int result = default(int);
#line 1 "DSHTTPLayer.pas"
// Data always lands at Buffer index 0, so Offset is only meant to be 0.
if(Offset!=0 )
            { 
#line 382 "DSHTTPLayer.pas"
Debug.Assert(Offset==0);}
#line 384 "DSHTTPLayer.pas"
TDSHTTPResponseStream stream;
#line 385 "DSHTTPLayer.pas"
int readCount;
#line 1 "DSHTTPLayer.pas"
readCount=0;
#line 386 "DSHTTPLayer.pas"
// Asks the server for at most Count bytes of this session, for example "...tunnel?dss=42&c=512".
stream=Fhttp.Get(FURITunnel+"?dss="+ FSessionId+"&c="+ SysUtils.IntToStr(Count));
#line 1 "DSHTTPLayer.pas"
if(stream!=null )
        {try
            {
#line 388 "DSHTTPLayer.pas"
// A body longer than Count could not fit the caller's request, so it is rejected as a protocol
// error.
if(stream.ContentLength>Count)
                { 
#line 389 "DSHTTPLayer.pas"
throw new TDBXError(SysUtils.Format(DBXClientResStrs.SProtocolErrorSize,new object[]{stream,Count}));}
#line 391 "DSHTTPLayer.pas"
// Reads exactly the announced length. An announced length of -1, meaning no header was sent, reads
// nothing and returns 0.
readCount=stream.Read(Buffer,(int)stream.ContentLength);}
#line 1 "DSHTTPLayer.pas"
finally
            {try
                {
#line 393 "DSHTTPLayer.pas"
// Close and Free run even when the size check throws.
stream.Close();}
#line 1 "DSHTTPLayer.pas"
finally
                {
#line 393 "DSHTTPLayer.pas"
stream.Free();}}}
#line 395 "DSHTTPLayer.pas"
result=readCount;
#line 396 "DSHTTPLayer.pas"
return result;}
        
        public override int Write(
        [In]byte[] Buffer,
        [In]int Offset,
        [In]int Count)
        {int result = default(int);
#line 1 "DSHTTPLayer.pas"
if(Offset!=0 )
            { 
#line 331 "DSHTTPLayer.pas"
Debug.Assert(Offset==0);}
#line 333 "DSHTTPLayer.pas"
TDBXBytesStream stream;
#line 334 "DSHTTPLayer.pas"
TJSONObject obj;
#line 335 "DSHTTPLayer.pas"
Exception E;
#line 336 "DSHTTPLayer.pas"
TJSONArray jsonArray;
#line 337 "DSHTTPLayer.pas"
string jsonResp;
#line 338 "DSHTTPLayer.pas"
int wrote;
#line 1 "DSHTTPLayer.pas"
wrote=0;
#line 339 "DSHTTPLayer.pas"
stream=new TDBXBytesStream(Buffer,Count);
#line 1 "DSHTTPLayer.pas"
try
        {try
            {
#line 341 "DSHTTPLayer.pas"
// Put throws on any non-success status, so its message, such as "404 Not Found", is raised again
// here as a TDBXError.
jsonResp=Fhttp.Put(FURITunnel+"?dss="+ FSessionId+"&c="+ SysUtils.IntToStr(Count),stream);}
#line 1 "DSHTTPLayer.pas"
catch(Exception E2)
            { 
#line 343 "DSHTTPLayer.pas"
E=E2;
#line 344 "DSHTTPLayer.pas"
throw new TDBXError(E.Message);}
#line 346 "DSHTTPLayer.pas"
// A 200 reply must carry a JSON object whose first pair holds either an error message under
// "error" or an array of the session id and the number of bytes written.
if(Fhttp.ResponseCode==200 )
            {
#line 347 "DSHTTPLayer.pas"
obj=TJSONObject.ParseJSONValue(Elrevia.Delphi.Units.System.BytesOf(jsonResp),0, true)as TJSONObject;
#line 348 "DSHTTPLayer.pas"
if(obj==null)
                { 
#line 349 "DSHTTPLayer.pas"
throw new TDBXError(SysUtils.Format(DBXClientResStrs.SProtocolErrorJSON,new object[]{jsonResp}));}
#line 1 "DSHTTPLayer.pas"
try
                {
#line 351 "DSHTTPLayer.pas"
if(obj.Get(0).JsonString.Value()=="error")
                    {
#line 1 "DSHTTPLayer.pas"
throw new TDBXError((obj.Get(0).JsonValue as TJSONString).Value());}
#line 352 "DSHTTPLayer.pas"
jsonArray=obj.Get(0).JsonValue as TJSONArray;
#line 353 "DSHTTPLayer.pas"
// With a first value of ["42", 512] and a Count of 512, the session id becomes "42" and wrote is
// 512. A reported 500 instead would raise the write protocol error.
FSessionId=(jsonArray.Get(0) as TJSONString).Value();
#line 354 "DSHTTPLayer.pas"
wrote=SysUtils.StrToInt((jsonArray.Get(1) as TJSONNumber).Value());
#line 355 "DSHTTPLayer.pas"
if(wrote<Count)
                        { 
#line 356 "DSHTTPLayer.pas"
throw new TDBXError(SysUtils.Format(DBXClientResStrs.SProtocolErrorWrite,new object[]{Count,wrote}));}}
#line 357 "DSHTTPLayer.pas"
finally
                {
#line 357 "DSHTTPLayer.pas"
((TJSONValue)obj).Free();}}
#line 1 "DSHTTPLayer.pas"
else
#line 360 "DSHTTPLayer.pas"
throw new TDBXError(Fhttp.ResponseText);}
#line 1 "DSHTTPLayer.pas"
finally
        { 
#line 363 "DSHTTPLayer.pas"
// The bytes stream is freed on every path, including each error above.
stream.Free();}
#line 366 "DSHTTPLayer.pas"
// The caller receives the byte count the server reported as written.
result=wrote;
return result;}
        
        /// <summary>
        /// Describes the connection by its tunnel URL, which is null until the first Open.
        /// </summary>
        public override string Info()
        {string result = default(string);
#line 1 "DSHTTPLayer.pas"
result=FURITunnel;
#line 376 "DSHTTPLayer.pas"
return result;}
    }
}
