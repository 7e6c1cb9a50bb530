/*
 * Sends HTTP requests through HttpWebRequest behind two abstract types, one for the client and one
 * for a readable response body. NET_HTTPClient builds each request in CreateHttpWebRequest and
 * sends it through GetHttpWebResponse. That call records the status code and text in fields that
 * the ResponseCode and ResponseText properties read back. Post and Put then return the body as a
 * string, while Get returns a NET_HTTPResponseReader over the still-open body stream. Credentials
 * given to SetBasicAuthentication stay on the client and are added to each later request while
 * either of them is non-empty. A caller of Get has to Close the returned reader to release the
 * response stream.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using Elrevia.Vcl;
using ZaldeTix;
using System.Runtime;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Elrevia.Delphi;
using ZaldeTix.Units;
using Elrevia.Vcl.Units;


namespace ZaldeTix
{
    // Subclasses supply the transport and keep the status of their most recent request for
    // ResponseCode and ResponseText.
    [TUnitName("ZaldeTix.DSHTTPLayer")]
#line 377 "DSHTTPLayer.pas"
public abstract partial class TDSHTTPClient
    {
        /// <summary>
        /// NET_HTTPClient answers with the code stored by its last request, and uses 500 for a
        /// failure that had no HTTP response.
        /// </summary>
        protected internal abstract int GetResponseCode();

        protected internal abstract string GetResponseText();

        /// <summary>
        /// The value is not cached here: each read calls GetResponseCode, so it always reflects
        /// whatever the latest request stored.
        /// </summary>
        [Browsable(false)]
        public int ResponseCode
        {get{
#line 396 "DSHTTPLayer.pas"
int result = default(int);
#line 1 "DSHTTPLayer.pas"
result=GetResponseCode();
#line 396 "DSHTTPLayer.pas"
return result;}}

        [Browsable(false)]
        public string ResponseText
        {get{
#line 397 "DSHTTPLayer.pas"
string result = default(string);
#line 1 "DSHTTPLayer.pas"
result=GetResponseText();
#line 396 "DSHTTPLayer.pas"
return result;}}

        /// <summary>
        /// NET_HTTPClient URL-encodes the lines of ASource in place and sends them as a form body,
        /// so the caller's list is changed.
        /// </summary>
        public abstract string Post(string AURL,TStrings ASource);

        /// <summary>
        /// NET_HTTPClient sends the whole of ASource from its start, whatever the stream's current
        /// position.
        /// </summary>
        public abstract string Put(string AURL,TStream ASource);

        /// <summary>
        /// The body is not read here; the returned stream stays open until the caller closes and
        /// frees it.
        /// </summary>
        public abstract TDSHTTPResponseStream Get(string AURL);

        public abstract void SetBasicAuthentication(
        [In]string user,
        [In]string password);

        /// <summary>
        /// The default ignores the value, and NET_HTTPClient does not override it, so on that
        /// client this call has no effect.
        /// </summary>
        public virtual void SetConnectTimeout(int AMilisec)
        {
        }
        
        /// <summary>
        /// Same empty default as SetConnectTimeout, kept by NET_HTTPClient.
        /// </summary>
        public virtual void SetReadTimeout(int AMilisec)
        {
        }

        /// <summary>
        /// Free and the instance members below pass this object straight to TObjectHelper. The
        /// static ones take the class reference as Self and cast it to ClassReference before
        /// forwarding, so they need no instance.
        /// </summary>
        public void Free()
        { 
#line 1021 "../BCLIntf/SysObjs.pas"
TObjectHelper.Free(this);}

        [return: TAliasType(typeof(ClassReference ))]
        public ClassReference ClassType()
        {ClassReference result = default(ClassReference);
 
#line 1017 "../BCLIntf/SysObjs.pas"
result=TObjectHelper.ClassType(this);
#line 1017 "../BCLIntf/SysObjs.pas"
return result;}

        [TMethod(4u)]
        public static string ClassName(TDSHTTPClient.q Self)
        {string result = default(string);
 
#line 990 "../BCLIntf/SysObjs.pas"
result=TObjectHelper.ClassName(((ClassReference)(Self)));
#line 990 "../BCLIntf/SysObjs.pas"
return result;}

        [TMethod(4u)]
        public static bool ClassNameIs(TDSHTTPClient.q Self,[In]string Name)
        {bool result = default(bool);
 
#line 991 "../BCLIntf/SysObjs.pas"
result=TObjectHelper.ClassNameIs(((ClassReference)(Self)),Name);
#line 991 "../BCLIntf/SysObjs.pas"
return result;}

        [TMethod(4u)]
        [return: TAliasType(typeof(ClassReference ))]
        public static ClassReference ClassParent(TDSHTTPClient.q Self)
        {ClassReference result = default(ClassReference);
 
#line 1011 "../BCLIntf/SysObjs.pas"
result=TObjectHelper.ClassParent(((ClassReference)(Self)));
#line 1011 "../BCLIntf/SysObjs.pas"
return result;}

        [TMethod(4u)]
        public static System.Type ClassInfo(TDSHTTPClient.q Self)
        {System.Type result = default(System.Type);
 
#line 1013 "../BCLIntf/SysObjs.pas"
result=TObjectHelper.ClassInfo(((ClassReference)(Self)));
#line 1013 "../BCLIntf/SysObjs.pas"
return result;}

        [TMethod(4u)]
        public static bool InheritsFrom(TDSHTTPClient.q Self,ClassReference AClass)
        {bool result = default(bool);
 
#line 992 "../BCLIntf/SysObjs.pas"
result=TObjectHelper.InheritsFrom(((ClassReference)(Self)),AClass);
#line 992 "../BCLIntf/SysObjs.pas"
return result;}

        [TMethod(4u)]
        public static System.Reflection.MemberInfo MethodAddress(TDSHTTPClient.q Self,[In]string AName)
        {System.Reflection.MemberInfo result = default(System.Reflection.MemberInfo);
 
#line 1008 "../BCLIntf/SysObjs.pas"
result=TObjectHelper.MethodAddress(((ClassReference)(Self)),AName);
#line 1008 "../BCLIntf/SysObjs.pas"
return result;}

        [TMethod(4u)]
        public static string MethodName(TDSHTTPClient.q Self,System.Reflection.MemberInfo ACode)
        {string result = default(string);
 
#line 1006 "../BCLIntf/SysObjs.pas"
result=TObjectHelper.MethodName(((ClassReference)(Self)),ACode);
#line 1006 "../BCLIntf/SysObjs.pas"
return result;}

        public object FieldAddress([In]string AName)
        {object result = default(object);
 
#line 1018 "../BCLIntf/SysObjs.pas"
result=TObjectHelper.FieldAddress(this,AName);
#line 1018 "../BCLIntf/SysObjs.pas"
return result;}

        public void Dispatch(ref object Message)
        { 
#line 1022 "../BCLIntf/SysObjs.pas"
TObjectHelper.Dispatch(this,ref Message);}
    }

    // The announced body length is exposed through ContentLength, which callers use to decide how
    // many bytes to ask Read for.
    [TUnitName("ZaldeTix.DSHTTPLayer")]
#line 414 "DSHTTPLayer.pas"
public abstract partial class TDSHTTPResponseStream
    {
        protected internal abstract long GetContentLength();

        [Browsable(false)]
        public long ContentLength
        {get{
#line 417 "DSHTTPLayer.pas"
long result = default(long);
#line 1 "DSHTTPLayer.pas"
result=GetContentLength();
#line 396 "DSHTTPLayer.pas"
return result;}}

        /// <summary>
        /// NET_HTTPResponseReader fills Buffer from index 0 with up to Count bytes and returns how
        /// many arrived.
        /// </summary>
        public abstract int Read(byte[] Buffer,int Count);

        public abstract void Close();

        public void Free()
        { 
#line 1021 "../BCLIntf/SysObjs.pas"
TObjectHelper.Free(this);}

        [return: TAliasType(typeof(ClassReference ))]
        public ClassReference ClassType()
        {ClassReference result = default(ClassReference);
 
#line 1017 "../BCLIntf/SysObjs.pas"
result=TObjectHelper.ClassType(this);
#line 1017 "../BCLIntf/SysObjs.pas"
return result;}

        [TMethod(4u)]
        public static string ClassName(TDSHTTPResponseStream.r Self)
        {string result = default(string);
 
#line 990 "../BCLIntf/SysObjs.pas"
result=TObjectHelper.ClassName(((ClassReference)(Self)));
#line 990 "../BCLIntf/SysObjs.pas"
return result;}

        [TMethod(4u)]
        public static bool ClassNameIs(TDSHTTPResponseStream.r Self,[In]string Name)
        {bool result = default(bool);
 
#line 991 "../BCLIntf/SysObjs.pas"
result=TObjectHelper.ClassNameIs(((ClassReference)(Self)),Name);
#line 991 "../BCLIntf/SysObjs.pas"
return result;}

        [TMethod(4u)]
        [return: TAliasType(typeof(ClassReference ))]
        public static ClassReference ClassParent(TDSHTTPResponseStream.r Self)
        {ClassReference result = default(ClassReference);
 
#line 1011 "../BCLIntf/SysObjs.pas"
result=TObjectHelper.ClassParent(((ClassReference)(Self)));
#line 1011 "../BCLIntf/SysObjs.pas"
return result;}

        [TMethod(4u)]
        public static System.Type ClassInfo(TDSHTTPResponseStream.r Self)
        {System.Type result = default(System.Type);
 
#line 1013 "../BCLIntf/SysObjs.pas"
result=TObjectHelper.ClassInfo(((ClassReference)(Self)));
#line 1013 "../BCLIntf/SysObjs.pas"
return result;}

        [TMethod(4u)]
        public static bool InheritsFrom(TDSHTTPResponseStream.r Self,ClassReference AClass)
        {bool result = default(bool);
 
#line 992 "../BCLIntf/SysObjs.pas"
result=TObjectHelper.InheritsFrom(((ClassReference)(Self)),AClass);
#line 992 "../BCLIntf/SysObjs.pas"
return result;}

        [TMethod(4u)]
        public static System.Reflection.MemberInfo MethodAddress(TDSHTTPResponseStream.r Self,[In]string AName)
        {System.Reflection.MemberInfo result = default(System.Reflection.MemberInfo);
 
#line 1008 "../BCLIntf/SysObjs.pas"
result=TObjectHelper.MethodAddress(((ClassReference)(Self)),AName);
#line 1008 "../BCLIntf/SysObjs.pas"
return result;}

        [TMethod(4u)]
        public static string MethodName(TDSHTTPResponseStream.r Self,System.Reflection.MemberInfo ACode)
        {string result = default(string);
 
#line 1006 "../BCLIntf/SysObjs.pas"
result=TObjectHelper.MethodName(((ClassReference)(Self)),ACode);
#line 1006 "../BCLIntf/SysObjs.pas"
return result;}

        public object FieldAddress([In]string AName)
        {object result = default(object);
 
#line 1018 "../BCLIntf/SysObjs.pas"
result=TObjectHelper.FieldAddress(this,AName);
#line 1018 "../BCLIntf/SysObjs.pas"
return result;}

        public void Dispatch(ref object Message)
        { 
#line 1022 "../BCLIntf/SysObjs.pas"
TObjectHelper.Dispatch(this,ref Message);}
    }
    /// <summary>
    /// FResponseCode and FResponseText are overwritten by every call through GetHttpWebResponse, so
    /// they describe only the latest request.
    /// </summary>
    internal class NET_HTTPClient : TDSHTTPClient, IDisposable
    {
        internal HttpWebRequest FRequest;

        internal int FResponseCode;

        internal string FResponseText;

        /// <summary>
        /// Both credential fields keep their values until SetBasicAuthentication replaces them, and
        /// CreateHttpWebRequest reads them for each request.
        /// </summary>
        internal string FBasicAuthUser;

        internal string FBasicAuthPassword;

        protected internal bool Disposed_;

        /// <summary>
        /// Rewrites each line of AStrings in place, URL-encoding only the part after the first '='
        /// and leaving the name before it as is. For example "q=a b&amp;c" becomes "q=a+b%26c", and
        /// a line with no '=' is left unchanged.
        /// </summary>
        internal void EncodeRequestParams(
        [In]TStrings AStrings)
        {
#line 179 "DSHTTPLayer.pas"
if(AStrings==null)
            { 
#line 181 "DSHTTPLayer.pas"
Debug.Assert(AStrings!=null);}
#line 182 "DSHTTPLayer.pas"
string str;
#line 183 "DSHTTPLayer.pas"
int p;
#line 184 "DSHTTPLayer.pas"
int i;
#line 185 "DSHTTPLayer.pas"
int tmp;
#line 186 "DSHTTPLayer.pas"
// For an empty list tmp is -1, so the check below skips the loop entirely.
tmp=AStrings.Count-1;
#line 186 "DSHTTPLayer.pas"
i=0;if(tmp>=i)do{
#line 187 "DSHTTPLayer.pas"
str=AStrings.get_Strings(i);
#line 188 "DSHTTPLayer.pas"
// Pos is 1-based and gives 0 when there is no '=', so p>0 means one was found. Copy(str,1,p-1) is
// then the name and Copy(str,p+1,...) the rest of the line.
p=Elrevia.Delphi.Units.System.Pos("=",str);
#line 189 "DSHTTPLayer.pas"
if(p>0)
            { 
#line 190 "DSHTTPLayer.pas"
AStrings.set_Strings(i,Elrevia.Delphi.Units.System.Copy(str,1,p-1)+
"="+ HttpUtility.UrlEncode(Elrevia.Delphi.Units.System.Copy(str,p+1,int.MaxValue)));}
#line 186 "DSHTTPLayer.pas"
i ++;}while(i!=tmp+1)
;}
        
        /// <summary>
        /// Builds a form body by encoding every line and joining the lines with '&amp;'. For
        /// ["a=1", "b=x y"] the encoded Text is "a=1\r\nb=x+y\r\n"; Trim drops the trailing line
        /// break and the replace gives "a=1&amp;b=x+y". Null input yields an empty body.
        /// </summary>
        internal string SetRequestParams(
        [In]TStrings AStrings)
        {string result = default(string);
#line 169 "DSHTTPLayer.pas"
if(AStrings!=null)
        { 
#line 170 "DSHTTPLayer.pas"
EncodeRequestParams(AStrings);
#line 171 "DSHTTPLayer.pas"
// A single line needs no joining, only the trim of its line break.
if(AStrings.Count>1)
                { 
#line 172 "DSHTTPLayer.pas"
result=SysUtils.StringReplace(SysUtils.Trim(AStrings.Text),"\r\n",
"&", Elrevia.Vcl.SysUtils.TReplaceFlags.rfReplaceAll);}
#line 1 "DSHTTPLayer.pas"
else
#line 174 "DSHTTPLayer.pas"
result=SysUtils.Trim(AStrings.Text);}
#line 1 "DSHTTPLayer.pas"
else
#line 175 "DSHTTPLayer.pas"
result="";
#line 176 "DSHTTPLayer.pas"
return result;}
        
        /// <summary>
        /// Sets the headers shared by Post, Put and Get: an HTML Accept, an identity
        /// Accept-Encoding so the body arrives uncompressed, and keep-alive.
        /// </summary>
        internal HttpWebRequest CreateHttpWebRequest(
        [In]string AURL)
        {HttpWebRequest result = default(HttpWebRequest);
 
 
#line 127 "DSHTTPLayer.pas"
result=WebRequest.Create(AURL)as HttpWebRequest;
#line 128 "DSHTTPLayer.pas"
result.Accept=
"text/html";
#line 129 "DSHTTPLayer.pas"
result.Headers["Accept-Encoding"]=
"identity";
#line 130 "DSHTTPLayer.pas"
result.KeepAlive= true ;
#line 1 "DSHTTPLayer.pas"
// The header value is the Base64 of "user:password" in ASCII. A null part concatenates as empty,
// so a user with no password sends "user:".
if(!string.IsNullOrEmpty(FBasicAuthUser)||!string.IsNullOrEmpty(FBasicAuthPassword))
        { 
#line 132 "DSHTTPLayer.pas"
result.Headers.Add("Authorization",
"Basic "+ Convert.ToBase64String(Encoding.ASCII.GetBytes(FBasicAuthUser+
":"+ FBasicAuthPassword)));}
#line 135 "DSHTTPLayer.pas"
return result;}
        
        /// <summary>
        /// Sends the request and stores its status in FResponseCode and FResponseText, and only
        /// returns when the status is a success. Any failure becomes a plain Exception whose
        /// message is "code text", built from the values just stored; for example, a 404 described
        /// as Not Found gives "404 Not Found".
        /// </summary>
        internal HttpWebResponse GetHttpWebResponse(
        [In]HttpWebRequest AHTTPWebRequest)
        {HttpWebResponse result = default(HttpWebResponse);
#line 92 "DSHTTPLayer.pas"
HttpWebResponse response;
 
 
 
#line 93 "DSHTTPLayer.pas"
response=null;
#line 94 "DSHTTPLayer.pas"
try
        { 
#line 95 "DSHTTPLayer.pas"
response=AHTTPWebRequest.GetResponse()as HttpWebResponse;
#line 96 "DSHTTPLayer.pas"
FResponseCode=(int)response.StatusCode;
#line 97 "DSHTTPLayer.pas"
FResponseText=response.StatusDescription;}
#line 1 "DSHTTPLayer.pas"
catch(WebException E)
        { 
#line 99 "DSHTTPLayer.pas"
if(E.Response!=null)
            {
#line 100 "DSHTTPLayer.pas"
FResponseCode=(int)(E.Response as HttpWebResponse).StatusCode;
#line 101 "DSHTTPLayer.pas"
FResponseText=(E.Response as HttpWebResponse).StatusDescription;
// The error response is never handed to the caller, so it is closed here to release its
// connection.
E.Response.Close();}
#line 1 "DSHTTPLayer.pas"
else
            { 
#line 103 "DSHTTPLayer.pas"
FResponseCode=500;
#line 104 "DSHTTPLayer.pas"
FResponseText=E.Message;}
#line 105 "DSHTTPLayer.pas"
// This throw happens inside a catch clause, so the sibling catch(Exception) below does not catch
// it again, and the stored code stays as set above.
throw new Exception(SysUtils.Format(
#line 105 "DSHTTPLayer.pas"
"%d %s",new object[]{FResponseCode,FResponseText}));}
#line 1 "DSHTTPLayer.pas"
catch(Exception E)
        { 
#line 108 "DSHTTPLayer.pas"
// Every non-web failure is recorded as 500 with its own message before being rethrown in the same
// "code text" form.
FResponseCode=500;
#line 109 "DSHTTPLayer.pas"
FResponseText=E.Message;
#line 110 "DSHTTPLayer.pas"
throw new Exception(SysUtils.Format(
#line 110 "DSHTTPLayer.pas"
"%d %s",new object[]{FResponseCode,FResponseText}));}
#line 1 "DSHTTPLayer.pas"
result=response;
#line 127 "DSHTTPLayer.pas"
return result;}
        
        protected internal override int GetResponseCode()
        {int result = default(int);
#line 1 "DSHTTPLayer.pas"
result=FResponseCode;
#line 151 "DSHTTPLayer.pas"
return result;}
        
        protected internal override string GetResponseText()
        {string result = default(string);
#line 1 "DSHTTPLayer.pas"
result=FResponseText;
#line 163 "DSHTTPLayer.pas"
return result;}

        /// <summary>
        /// Expect100Continue is a process-wide ServicePointManager setting. Turning it off makes
        /// POST and PUT send their bodies without first waiting for a 100 Continue reply, for every
        /// HttpWebRequest in the process.
        /// </summary>
        public NET_HTTPClient()
        { 
#line 1 "DSHTTPLayer.pas"
ServicePointManager.Expect100Continue= false ;}

        /// <summary>
        /// Only sets the flag, so repeated calls do nothing further.
        /// </summary>
        [TIdentifier("Destroy")]
        public virtual void Dispose()
        {
#line 340 "DSHTTPLayer.pas"
if(!Disposed_ )
        { 
#line 341 "DSHTTPLayer.pas"
Disposed_=true;}}
        
        /// <summary>
        /// Sends ASource as a urlencoded form and returns the whole response body as one string.
        /// </summary>
        public override string Post(string AURL,TStrings ASource)
        {string result = default(string);
#line 20 "DSHTTPLayer.pas"
HttpWebRequest request;
#line 21 "DSHTTPLayer.pas"
string data;
#line 22 "DSHTTPLayer.pas"
Stream stream;
#line 23 "DSHTTPLayer.pas"
StreamWriter swOut;
#line 24 "DSHTTPLayer.pas"
HttpWebResponse response;
#line 1 "DSHTTPLayer.pas"
string tmp = default(string);
#line 25 "DSHTTPLayer.pas"
StreamReader reader;
#line 27 "DSHTTPLayer.pas"
request=CreateHttpWebRequest(AURL);
#line 28 "DSHTTPLayer.pas"
request.Method=
"POST";
#line 29 "DSHTTPLayer.pas"
request.ContentType=
"application/x-www-form-urlencoded";
#line 30 "DSHTTPLayer.pas"
data=SetRequestParams(ASource);
#line 31 "DSHTTPLayer.pas"
// Length counts characters. Because the body is written with the ASCII encoder, each character
// becomes one byte, with non-ASCII characters written as '?', so this matches the bytes sent.
request.ContentLength=data.Length;
#line 33 "DSHTTPLayer.pas"
stream=request.GetRequestStream();
#line 34 "DSHTTPLayer.pas"
swOut=new StreamWriter(stream,Encoding.ASCII);
#line 35 "DSHTTPLayer.pas"
swOut.Write(data);
#line 36 "DSHTTPLayer.pas"
// Closing the writer also closes the request stream, which has to happen before the response is
// requested.
swOut.Close();
#line 42 "DSHTTPLayer.pas"
// This call throws on any HTTP or network error, so the lines below only run after a successful
// status.
response=GetHttpWebResponse(request);
#line 43 "DSHTTPLayer.pas"
if(response!=null)
        {
#line 44 "DSHTTPLayer.pas"
stream=response.GetResponseStream();
#line 45 "DSHTTPLayer.pas"
// A StreamReader given no encoding decodes as UTF-8 unless the body starts with a byte order mark.
reader=new StreamReader(stream);
#line 1 "DSHTTPLayer.pas"
try
            {
#line 46 "DSHTTPLayer.pas"
tmp=reader.ReadToEnd();}
#line 1 "DSHTTPLayer.pas"
finally
            { 
#line 47 "DSHTTPLayer.pas"
// Closing the reader also closes the response stream, which frees the connection.
reader.Close();}}
#line 51 "DSHTTPLayer.pas"
result=tmp;
#line 53 "DSHTTPLayer.pas"
return result;}
        
        /// <summary>
        /// Uploads ASource from its start in 16 KB chunks and returns the response body as text.
        /// </summary>
        public override string Put(string AURL,TStream ASource)
        {string result = default(string);
#line 526 "DSHTTPLayer.pas"
int count;
#line 527 "DSHTTPLayer.pas"
Stream stream;
#line 528 "DSHTTPLayer.pas"
HttpWebRequest request;
#line 529 "DSHTTPLayer.pas"
HttpWebResponse response;
#line 1 "DSHTTPLayer.pas"
string tmp = default(string);
#line 530 "DSHTTPLayer.pas"
StreamReader reader;
#line 531 "DSHTTPLayer.pas"
byte[] Buffer;
 
#line 533 "DSHTTPLayer.pas"
request=CreateHttpWebRequest(AURL);
#line 534 "DSHTTPLayer.pas"
request.Method=
"PUT";
#line 535 "DSHTTPLayer.pas"
// ContentLength has to be set before GetRequestStream opens the body, and it must equal the number
// of bytes the loop below writes.
request.ContentLength=ASource.Size;
#line 536 "DSHTTPLayer.pas"
stream=request.GetRequestStream();
#line 537 "DSHTTPLayer.pas"
// Rewinding means the whole source is sent whatever position it was left at.
ASource.Seek(0,TSeekOrigin.soBeginning);
#line 538 "DSHTTPLayer.pas"
Buffer=new byte[1024*16];
#line 1 "DSHTTPLayer.pas"
do
        { 
#line 540 "DSHTTPLayer.pas"
count=ASource.Read(ref Buffer,1024*16);
#line 541 "DSHTTPLayer.pas"
if(count>0)
                { 
#line 542 "DSHTTPLayer.pas"
stream.Write(Buffer,0,count);}
#line 1 "DSHTTPLayer.pas"
// A short read ends the loop. A 40,000-byte source sends 16,384, 16,384 and then 7,232 bytes, and
// that last count is below the chunk size. A source that is an exact multiple ends with one extra
// read that returns 0.
;}while(count>=1024*16);
#line 544 "DSHTTPLayer.pas"
// Closing the request stream completes the upload before the response is requested.
stream.Close();
#line 546 "DSHTTPLayer.pas"
response=GetHttpWebResponse(request);
#line 547 "DSHTTPLayer.pas"
if(response!=null)
        {
#line 548 "DSHTTPLayer.pas"
stream=response.GetResponseStream();
#line 549 "DSHTTPLayer.pas"
reader=new StreamReader(stream);
#line 1 "DSHTTPLayer.pas"
try
            {
#line 550 "DSHTTPLayer.pas"
tmp=reader.ReadToEnd();}
#line 1 "DSHTTPLayer.pas"
finally
            { 
#line 551 "DSHTTPLayer.pas"
reader.Close();}}
#line 555 "DSHTTPLayer.pas"
result=tmp;
#line 556 "DSHTTPLayer.pas"
return result;}
        
        /// <summary>
        /// Issues a GET and hands the open body stream to a NET_HTTPResponseReader, so the caller
        /// reads the body later rather than it being read here.
        /// </summary>
        public override TDSHTTPResponseStream Get(string AURL)
        {TDSHTTPResponseStream result = default(TDSHTTPResponseStream);
#line 506 "DSHTTPLayer.pas"
HttpWebResponse response;
#line 507 "DSHTTPLayer.pas"
HttpWebRequest request;
#line 1 "DSHTTPLayer.pas"
TDSHTTPResponseStream responseStream = default(TDSHTTPResponseStream);
#line 510 "DSHTTPLayer.pas"
responseStream=null;
#line 511 "DSHTTPLayer.pas"
request=CreateHttpWebRequest(AURL);
#line 512 "DSHTTPLayer.pas"
response=GetHttpWebResponse(request);
#line 513 "DSHTTPLayer.pas"
if(response!=null)
        {
#line 514 "DSHTTPLayer.pas"
var stream=response.GetResponseStream();
#line 1 "DSHTTPLayer.pas"
try
            { 
#line 515 "DSHTTPLayer.pas"
// response.ContentLength is -1 when the server sends no Content-Length header, and that value is
// passed through unchanged.
responseStream=new NET_HTTPResponseReader(response.ContentLength,response.GetResponseStream());}
#line 1 "DSHTTPLayer.pas"
catch(Exception E)
            { 
#line 516 "DSHTTPLayer.pas"
// A failure while building the reader closes the body stream and leaves the result null, so the
// caller gets null instead of an exception.
stream.Close();}}
#line 518 "DSHTTPLayer.pas"
result=responseStream;
#line 519 "DSHTTPLayer.pas"
return result;}
        
        /// <summary>
        /// Only stores the credentials; they take effect on the next request that is created.
        /// </summary>
        public override void SetBasicAuthentication(
        [In]string user,
        [In]string password)
        { 
#line 74 "DSHTTPLayer.pas"
FBasicAuthUser=user;
#line 75 "DSHTTPLayer.pas"
FBasicAuthPassword=password;}
        
    }
    /// <summary>
    /// The body is read through a BinaryReader over the network stream, and ContentLength reports
    /// the length given at construction.
    /// </summary>
    internal class NET_HTTPResponseReader : TDSHTTPResponseStream
    {
        internal long FContentLength;

        internal BinaryReader FReader;

        protected internal override long GetContentLength()
        {long result = default(long);
#line 1 "DSHTTPLayer.pas"
result=FContentLength;
#line 575 "DSHTTPLayer.pas"
return result;}

        public NET_HTTPResponseReader(
        [In]long AContentLength,
        [In]Stream AStream)
        { 
#line 570 "DSHTTPLayer.pas"
FContentLength=AContentLength;
#line 571 "DSHTTPLayer.pas"
// From here on the reader owns AStream, and Close closes both of them.
FReader=new BinaryReader(AStream);}
        
        /// <summary>
        /// Loops until Count bytes arrive or the body ends, since one read may return fewer than asked.
        /// </summary>
        public override int Read(byte[] Buffer,int Count)
        {int result = default(int);
#line 559 "DSHTTPLayer.pas"
int readCount;
#line 560 "DSHTTPLayer.pas"
int read;
#line 562 "DSHTTPLayer.pas"
readCount=0;
#line 563 "DSHTTPLayer.pas"
// A Count of zero or less returns 0 without touching the stream. For a Count of 10 with reads of 6
// and then 4 bytes, the loop ends with readCount at 10.
if(readCount<Count)
        {do
            { 
#line 565 "DSHTTPLayer.pas"
// A body that ends early makes this read return 0, which ends the loop.
read=FReader.Read(Buffer,readCount,Count-readCount);
#line 566 "DSHTTPLayer.pas"
readCount=readCount+ read;}
#line 563 "DSHTTPLayer.pas"
while(readCount<Count&&read>0)
            ;}
#line 568 "DSHTTPLayer.pas"
result=readCount;
#line 570 "DSHTTPLayer.pas"
return result;}
        
        public override void Close()
        { 
#line 58 "DSHTTPLayer.pas"
// Closing the BinaryReader also closes the underlying response stream.
FReader.Close();}
        
    }
}
