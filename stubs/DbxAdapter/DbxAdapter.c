/* Stands in for the DBX adapter library (dbxadapter30.dll) and, behind it, the MySQL driver
   library (dbxmys.dll) with its vendor client (libmysql.dll), none of which can be had here. It
   exports the entry points that the framework's dynalink bridge binds (005: DBXLoader_GetDriver
   and DBXDriver_GetVersion by GetProcAddress, the others through the managed adapter's imports,
   which ZaldeTix.DbxCommonDriver.dll.config maps to this library) and hands the work to Debian's
   MariaDB client library: connect, prepared statements with parameters, rows, column metadata,
   transactions. Strings cross as UTF-16, as the imports marshal them. Only the driver whose
   LibraryName is dbxmys.dll is here: any other driver library is reported missing. DECIMAL
   columns are read as doubles (no BCD crosses this boundary). */
#include <mysql.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

typedef uint16_t WCHAR;
typedef int32_t LONGBOOL;

/* DBX error codes (TDBXErrorCodes) and data types (TDBXDataTypes). */
enum { E_NONE = 0, E_NOT_SUPPORTED = 5, E_INVALID_ORDINAL = 8, E_CONNECTION_FAILED = 21, E_DRIVER_INIT_FAILED = 22,
       E_NO_DATA = 100, E_VENDOR = 101 };
enum { T_ANSISTRING = 1, T_DATE = 2, T_BLOB = 3, T_BOOLEAN = 4, T_INT16 = 5, T_INT32 = 6, T_DOUBLE = 7, T_TIME = 10,
       T_INT64 = 18, T_TIMESTAMP = 24, T_WIDESTRING = 26 };
enum { F_NULLABLE = 1, F_SEARCHABLE = 4, F_AUTOINCREMENT = 8 };

/* Every handle starts with the text of its last error. */
enum { K_COMMAND = 1, K_READER, K_CONNECTION, K_DRIVER, K_PARAMETERS };
typedef struct { int kind; char message[1024]; } Base;

typedef struct { Base b; } Driver;
typedef struct { Base b; MYSQL *mysql; int isolation; intptr_t transactions; } Conn;

typedef struct { int set, is_null, type; long long i; double d; char *s; unsigned long len; MYSQL_TIME t; } Param;
typedef struct { Base b; int count; Param *params; } ParamRow;

struct Command;
typedef struct {
  Base b; struct Command *command; MYSQL_STMT *stmt; MYSQL_RES *meta; int columns;
  MYSQL_BIND *binds; unsigned long *lengths; my_bool *nulls; int *types;
} Reader;

typedef struct Command {
  Base b; Conn *conn; int table; MYSQL_STMT *stmt; ParamRow *row; Reader *reader; long long rows;
} Command;

/* UTF-16 <-> UTF-8. */
static char *narrow(const WCHAR *w)
{
  size_t n = 0, o = 0;
  if (!w) return strdup("");
  while (w[n]) n++;
  char *s = malloc(n * 3 + 1);
  for (size_t i = 0; i < n; i++) {
    uint32_t c = w[i];
    if (c >= 0xD800 && c < 0xDC00 && i + 1 < n) c = 0x10000 + ((c - 0xD800) << 10) + (w[++i] - 0xDC00);
    if (c < 0x80) s[o++] = c;
    else if (c < 0x800) { s[o++] = 0xC0 | c >> 6; s[o++] = 0x80 | (c & 63); }
    else if (c < 0x10000) { s[o++] = 0xE0 | c >> 12; s[o++] = 0x80 | (c >> 6 & 63); s[o++] = 0x80 | (c & 63); }
    else { s[o++] = 0xF0 | c >> 18; s[o++] = 0x80 | (c >> 12 & 63); s[o++] = 0x80 | (c >> 6 & 63); s[o++] = 0x80 | (c & 63); }
  }
  s[o] = 0;
  return s;
}

/* Writes at most max - 1 UTF-16 units of s (length len) and a terminator; gives the units s needs. */
static int widen(const char *s, size_t len, WCHAR *w, int max)
{
  int o = 0;
  for (size_t i = 0; i < len;) {
    uint32_t c = (unsigned char)s[i++];
    if (c >= 0xF0 && i + 2 < len + 1) { c = (c & 7) << 18 | (s[i] & 63) << 12 | (s[i + 1] & 63) << 6 | (s[i + 2] & 63); i += 3; }
    else if (c >= 0xE0) { c = (c & 15) << 12 | (s[i] & 63) << 6 | (s[i + 1] & 63); i += 2; }
    else if (c >= 0xC0) { c = (c & 31) << 6 | (s[i] & 63); i += 1; }
    if (c >= 0x10000) {
      if (w && o + 2 < max) { w[o] = 0xD800 + ((c - 0x10000) >> 10); w[o + 1] = 0xDC00 + ((c - 0x10000) & 0x3FF); }
      o += 2;
    } else {
      if (w && o + 1 < max) w[o] = c;
      o++;
    }
  }
  if (w && max > 0) w[o < max ? o : max - 1] = 0;
  return o;
}

static int fail(void *handle, int code, const char *message)
{
  if (handle) snprintf(((Base *)handle)->message, sizeof ((Base *)handle)->message, "%s", message);
  return code;
}

static const char *property(int count, WCHAR **names, WCHAR **values, const char *name, char **held)
{
  for (int i = 0; i < count; i++) {
    char *n = narrow(names[i]);
    int found = strcasecmp(n, name) == 0;
    free(n);
    if (found) return *held = narrow(values[i]);
  }
  return *held = NULL;
}

/* The loader: a driver for the MySQL driver library, none for any other. */
int DBXLoader_GetDriver(int count, WCHAR **names, WCHAR **values, WCHAR *error, Driver **driver)
{
  char *library;
  property(count, names, values, "LibraryName", &library);
  *driver = NULL;
  if (!library || strcasecmp(library, "dbxmys.dll") != 0) {
    char message[512];
    snprintf(message, sizeof message, "Unable to load %s: the driver library is not on this machine", library ? library : "(no LibraryName)");
    widen(message, strlen(message), error, 1024);
    free(library);
    return E_DRIVER_INIT_FAILED;
  }
  free(library);
  *driver = calloc(1, sizeof(Driver));
  (*driver)->b.kind = K_DRIVER;
  return E_NONE;
}

int DBXDriver_GetVersion(Driver *driver, WCHAR *version, int max)
{
  const char *text = mysql_get_client_info();
  widen(text, strlen(text), version, max);
  return E_NONE;
}

int DBXBase_GetErrorMessageLength(Base *handle, int code, int *length)
{
  *length = handle ? widen(handle->message, strlen(handle->message), NULL, 0) : 0;
  return E_NONE;
}

int DBXBase_GetErrorMessage(Base *handle, int code, WCHAR *message)
{
  if (handle) widen(handle->message, strlen(handle->message), message, (int)strlen(handle->message) * 2 + 1);
  else message[0] = 0;
  return E_NONE;
}

/* Readers. */
static void free_reader(Reader *reader)
{
  if (!reader) return;
  for (int i = 0; i < reader->columns; i++) free(reader->binds[i].buffer);
  free(reader->binds); free(reader->lengths); free(reader->nulls); free(reader->types);
  if (reader->meta) mysql_free_result(reader->meta);
  mysql_stmt_free_result(reader->stmt);
  free(reader);
}

static int dbx_type(MYSQL_FIELD *field)
{
  /* An integer one digit wide (TINYINT(1), SHOW INDEX's Non_unique) is a boolean, as MySQL's clients take it. */
  if (field->length == 1 && (field->type == MYSQL_TYPE_TINY || field->type == MYSQL_TYPE_LONG || field->type == MYSQL_TYPE_LONGLONG))
    return T_BOOLEAN;
  switch (field->type) {
    case MYSQL_TYPE_TINY: case MYSQL_TYPE_SHORT: case MYSQL_TYPE_YEAR: return T_INT16;
    case MYSQL_TYPE_LONG: case MYSQL_TYPE_INT24: return T_INT32;
    case MYSQL_TYPE_LONGLONG: return T_INT64;
    case MYSQL_TYPE_FLOAT: case MYSQL_TYPE_DOUBLE: case MYSQL_TYPE_DECIMAL: case MYSQL_TYPE_NEWDECIMAL: return T_DOUBLE;
    case MYSQL_TYPE_DATE: return T_DATE;
    case MYSQL_TYPE_TIME: return T_TIME;
    case MYSQL_TYPE_DATETIME: case MYSQL_TYPE_TIMESTAMP: return T_TIMESTAMP;
    case MYSQL_TYPE_TINY_BLOB: case MYSQL_TYPE_MEDIUM_BLOB: case MYSQL_TYPE_LONG_BLOB: case MYSQL_TYPE_BLOB:
      return field->charsetnr == 63 ? T_BLOB : T_WIDESTRING;
    default: return T_WIDESTRING;
  }
}

static Reader *open_reader(struct Command *command, MYSQL_STMT *stmt, MYSQL_RES *meta)
{
  Reader *reader = calloc(1, sizeof(Reader));
  reader->b.kind = K_READER;
  reader->command = command;
  my_bool update = 1;
  reader->stmt = stmt;
  reader->meta = meta;
  reader->columns = mysql_num_fields(meta);
  reader->binds = calloc(reader->columns, sizeof(MYSQL_BIND));
  reader->lengths = calloc(reader->columns, sizeof(unsigned long));
  reader->nulls = calloc(reader->columns, sizeof(my_bool));
  reader->types = calloc(reader->columns, sizeof(int));
  mysql_stmt_attr_set(stmt, STMT_ATTR_UPDATE_MAX_LENGTH, &update);
  mysql_stmt_store_result(stmt);
  MYSQL_FIELD *fields = mysql_fetch_fields(meta);
  for (int i = 0; i < reader->columns; i++) {
    /* Every column is fetched as its text (dates as 'YYYY-MM-DD hh:mm:ss'), sized to its longest value. */
    reader->types[i] = dbx_type(&fields[i]);
    reader->binds[i].buffer_type = reader->types[i] == T_BLOB ? MYSQL_TYPE_BLOB : MYSQL_TYPE_STRING;
    reader->binds[i].buffer_length = fields[i].max_length + 1;
    reader->binds[i].buffer = calloc(1, fields[i].max_length + 1);
    reader->binds[i].length = &reader->lengths[i];
    reader->binds[i].is_null = &reader->nulls[i];
  }
  mysql_stmt_bind_result(stmt, reader->binds);
  return reader;
}

int DBXReader_GetColumnCount(Reader *reader, int *count)
{
  *count = reader->columns;
  return E_NONE;
}

int DBXReader_GetColumnMetadata(Reader *reader, int ordinal, WCHAR *name, int *type, int *subtype, int *length, int *precision, int *scale, int *flags)
{
  if (ordinal < 0 || ordinal >= reader->columns) return fail(reader, E_INVALID_ORDINAL, "Invalid column ordinal");
  MYSQL_FIELD *field = mysql_fetch_field_direct(reader->meta, ordinal);
  widen(field->name, strlen(field->name), name, 256);
  *type = reader->types[ordinal];
  *subtype = 0;
  unsigned long size = field->length > (1UL << 20) ? field->max_length : field->length;
  *length = *type == T_WIDESTRING && field->charsetnr != 63 ? (int)(size / 4 > 0 ? size / 4 : size) : (int)size;
  if (*type == T_WIDESTRING && (unsigned long)*length < field->max_length) *length = (int)field->max_length;
  *precision = (int)field->length;
  *scale = (int)field->decimals;
  *flags = (field->flags & NOT_NULL_FLAG ? 0 : F_NULLABLE) | (field->flags & AUTO_INCREMENT_FLAG ? F_AUTOINCREMENT : 0)
    | (field->flags & BLOB_FLAG ? 0 : F_SEARCHABLE);
  return E_NONE;
}

int DBXReader_Next(Reader *reader)
{
  int result = mysql_stmt_fetch(reader->stmt);
  if (result == 0 || result == MYSQL_DATA_TRUNCATED) return E_NONE;
  if (result == MYSQL_NO_DATA) return E_NO_DATA;
  return fail(reader, E_VENDOR, mysql_stmt_error(reader->stmt));
}

/* A column's text in the current row, or null. */
static const char *text(Reader *reader, int ordinal, LONGBOOL *is_null, unsigned long *length)
{
  if (ordinal < 0 || ordinal >= reader->columns || reader->nulls[ordinal]) { *is_null = -1; return NULL; }
  *is_null = 0;
  if (length) *length = reader->lengths[ordinal];
  ((char *)reader->binds[ordinal].buffer)[reader->lengths[ordinal]] = 0;
  return reader->binds[ordinal].buffer;
}

int DBXRow_GetString(Reader *reader, int ordinal, char *value, LONGBOOL *is_null)
{
  unsigned long length;
  const char *s = text(reader, ordinal, is_null, &length);
  if (s) memcpy(value, s, length + 1); else value[0] = 0;
  return E_NONE;
}

int DBXRow_GetWideString(Reader *reader, int ordinal, WCHAR *value, LONGBOOL *is_null)
{
  unsigned long length;
  const char *s = text(reader, ordinal, is_null, &length);
  if (s) widen(s, length, value, (int)length + 1); else value[0] = 0;
  return E_NONE;
}

#define GET_NUMBER(name, type, convert) \
  int DBXRow_Get##name(Reader *reader, int ordinal, type *value, LONGBOOL *is_null) \
  { const char *s = text(reader, ordinal, is_null, NULL); *value = s ? (type)convert : 0; return E_NONE; }
GET_NUMBER(Int16, int16_t, strtol(s, NULL, 10))
GET_NUMBER(Int32, int32_t, strtol(s, NULL, 10))
GET_NUMBER(Int64, int64_t, strtoll(s, NULL, 10))
GET_NUMBER(Double, double, strtod(s, NULL))
GET_NUMBER(Boolean, LONGBOOL, (strtol(s, NULL, 10) != 0 ? -1 : 0))

typedef struct { int16_t year; uint16_t month, day, hour, minute, second; uint32_t fractions; } SQLTimeStamp;

/* Days from 0001-01-01 (day 1), as the framework's dates count them. */
static int days(int y, int m, int d)
{
  static const int before[] = { 0, 31, 59, 90, 120, 151, 181, 212, 243, 273, 304, 334 };
  int leap = (y % 4 == 0 && y % 100 != 0) || y % 400 == 0;
  y--;
  return y * 365 + y / 4 - y / 100 + y / 400 + before[m - 1] + (m > 2 && leap) + d;
}

static void parse_time(const char *s, SQLTimeStamp *t)
{
  int y = 0, mo = 0, d = 0, h = 0, mi = 0, se = 0, frac = 0;
  memset(t, 0, sizeof *t);
  if (strchr(s, '-')) sscanf(s, "%d-%d-%d %d:%d:%d.%d", &y, &mo, &d, &h, &mi, &se, &frac);
  else sscanf(s, "%d:%d:%d.%d", &h, &mi, &se, &frac);
  t->year = y; t->month = mo; t->day = d; t->hour = h; t->minute = mi; t->second = se;
  t->fractions = frac / 1000;
}

int DBXRow_GetTimeStamp(Reader *reader, int ordinal, SQLTimeStamp *value, LONGBOOL *is_null)
{
  const char *s = text(reader, ordinal, is_null, NULL);
  if (s) parse_time(s, value); else memset(value, 0, sizeof *value);
  return E_NONE;
}

int DBXRow_GetDate(Reader *reader, int ordinal, int32_t *value, LONGBOOL *is_null)
{
  SQLTimeStamp t;
  const char *s = text(reader, ordinal, is_null, NULL);
  if (s) parse_time(s, &t);
  *value = s && t.month ? days(t.year, t.month, t.day) : 0;
  return E_NONE;
}

int DBXRow_GetTime(Reader *reader, int ordinal, int32_t *value, LONGBOOL *is_null)
{
  SQLTimeStamp t;
  const char *s = text(reader, ordinal, is_null, NULL);
  if (s) parse_time(s, &t);
  *value = s ? ((t.hour * 60 + t.minute) * 60 + t.second) * 1000 + t.fractions : 0;
  return E_NONE;
}

int DBXRow_GetByteLength(Reader *reader, int ordinal, int64_t *length, LONGBOOL *is_null)
{
  unsigned long n = 0;
  text(reader, ordinal, is_null, &n);
  *length = *is_null ? 0 : n;
  return E_NONE;
}

int DBXRow_GetBytes(Reader *reader, int ordinal, int64_t offset, uint8_t *value, int last_index, int64_t value_offset, int64_t length, int64_t *returned, LONGBOOL *is_null)
{
  unsigned long n = 0;
  const char *s = text(reader, ordinal, is_null, &n);
  int64_t count = s && offset < (int64_t)n ? (int64_t)n - offset : 0;
  if (count > length) count = length;
  if (count > last_index + 1 - value_offset) count = last_index + 1 - value_offset;
  if (count > 0) memcpy(value + value_offset, s + offset, count);
  *returned = count > 0 ? count : 0;
  return E_NONE;
}

int DBXRow_GetFixedBytes(Reader *reader, int ordinal, uint8_t *value, int last_index, int value_offset, LONGBOOL *is_null)
{
  int64_t returned;
  return DBXRow_GetBytes(reader, ordinal, 0, value, last_index, value_offset, last_index + 1 - value_offset, &returned, is_null);
}

int DBXRow_GetObjectTypeName(Reader *reader, int ordinal, WCHAR *value, int max)
{
  if (max > 0) value[0] = 0;
  return E_NONE;
}

int DBXRow_GetBcd(Reader *reader, int ordinal, void *value, LONGBOOL *is_null)
{
  return fail(reader, E_NOT_SUPPORTED, "BCD values are not read by this driver");
}

/* Parameter rows: values kept by ordinal until the command binds them. */
static Param *param(ParamRow *row, int ordinal)
{
  if (ordinal >= row->count) {
    row->params = realloc(row->params, (ordinal + 1) * sizeof(Param));
    memset(row->params + row->count, 0, (ordinal + 1 - row->count) * sizeof(Param));
    row->count = ordinal + 1;
  }
  Param *p = &row->params[ordinal];
  free(p->s);
  p->s = NULL;
  p->set = 1;
  p->is_null = 0;
  return p;
}

int DBXParameterRow_SetParameterType(ParamRow *row, int ordinal, WCHAR *name, int child, int direction, int type, int subtype, int64_t size, int64_t precision, int scale)
{
  if (ordinal < 0) return fail(row, E_INVALID_ORDINAL, "Invalid parameter ordinal");
  if (ordinal >= row->count) { param(row, ordinal)->set = 0; }
  return E_NONE;
}

int DBXWritableRow_SetNull(ParamRow *row, int ordinal) { param(row, ordinal)->is_null = 1; return E_NONE; }
int DBXWritableRow_SetInt16(ParamRow *row, int ordinal, int16_t v) { Param *p = param(row, ordinal); p->type = MYSQL_TYPE_LONGLONG; p->i = v; return E_NONE; }
int DBXWritableRow_SetInt32(ParamRow *row, int ordinal, int32_t v) { Param *p = param(row, ordinal); p->type = MYSQL_TYPE_LONGLONG; p->i = v; return E_NONE; }
int DBXWritableRow_SetInt64(ParamRow *row, int ordinal, int64_t v) { Param *p = param(row, ordinal); p->type = MYSQL_TYPE_LONGLONG; p->i = v; return E_NONE; }
int DBXWritableRow_SetBoolean(ParamRow *row, int ordinal, LONGBOOL v) { Param *p = param(row, ordinal); p->type = MYSQL_TYPE_LONGLONG; p->i = v != 0; return E_NONE; }
int DBXWritableRow_SetDouble(ParamRow *row, int ordinal, double v) { Param *p = param(row, ordinal); p->type = MYSQL_TYPE_DOUBLE; p->d = v; return E_NONE; }

int DBXWritableRow_SetString(ParamRow *row, int ordinal, const char *v, int64_t length)
{
  Param *p = param(row, ordinal);
  p->type = MYSQL_TYPE_STRING;
  p->s = strdup(v ? v : "");
  p->len = strlen(p->s);
  return E_NONE;
}

int DBXWritableRow_SetWideString(ParamRow *row, int ordinal, const WCHAR *v, int64_t length)
{
  Param *p = param(row, ordinal);
  p->type = MYSQL_TYPE_STRING;
  p->s = narrow(v);
  p->len = strlen(p->s);
  return E_NONE;
}

int DBXWritableRow_SetBytes(ParamRow *row, int ordinal, int64_t blob_offset, const uint8_t *v, int last_index, int64_t value_offset, int64_t length)
{
  Param *p = param(row, ordinal);
  p->type = MYSQL_TYPE_BLOB;
  p->s = malloc(length > 0 ? length : 1);
  if (length > 0) memcpy(p->s, v + value_offset, length);
  p->len = length > 0 ? length : 0;
  return E_NONE;
}

static Param *time_param(ParamRow *row, int ordinal, enum enum_field_types type)
{
  Param *p = param(row, ordinal);
  p->type = type;
  memset(&p->t, 0, sizeof p->t);
  p->t.time_type = type == MYSQL_TYPE_DATE ? MYSQL_TIMESTAMP_DATE : type == MYSQL_TYPE_TIME ? MYSQL_TIMESTAMP_TIME : MYSQL_TIMESTAMP_DATETIME;
  return p;
}

int DBXWritableRow_SetTimeStamp(ParamRow *row, int ordinal, const SQLTimeStamp *v)
{
  Param *p = time_param(row, ordinal, MYSQL_TYPE_DATETIME);
  p->t.year = v->year; p->t.month = v->month; p->t.day = v->day;
  p->t.hour = v->hour; p->t.minute = v->minute; p->t.second = v->second; p->t.second_part = v->fractions * 1000UL;
  return E_NONE;
}

int DBXWritableRow_SetDate(ParamRow *row, int ordinal, int32_t v)
{
  Param *p = time_param(row, ordinal, MYSQL_TYPE_DATE);
  int y = 1;
  while (days(y + 1, 1, 1) <= v) y++;
  int m = 1;
  while (m < 12 && days(y, m + 1, 1) <= v) m++;
  p->t.year = y; p->t.month = m; p->t.day = v - days(y, m, 1) + 1;
  return E_NONE;
}

int DBXWritableRow_SetTime(ParamRow *row, int ordinal, int32_t v)
{
  Param *p = time_param(row, ordinal, MYSQL_TYPE_TIME);
  p->t.hour = v / 3600000; p->t.minute = v / 60000 % 60; p->t.second = v / 1000 % 60; p->t.second_part = v % 1000 * 1000UL;
  return E_NONE;
}

int DBXWritableRow_SetBcd(ParamRow *row, int ordinal, ...)
{
  return fail(row, E_NOT_SUPPORTED, "BCD values are not written by this driver");
}

/* Connections and transactions. */
int DBXDriver_CreateConnection(Driver *driver, Conn **connection)
{
  *connection = calloc(1, sizeof(Conn));
  (*connection)->isolation = 1;
  (*connection)->b.kind = K_CONNECTION;
  return E_NONE;
}

int DBXConnection_Connect(Conn *conn, int count, WCHAR **names, WCHAR **values)
{
  char *host, *database, *user, *password, *port;
  property(count, names, values, "HostName", &host);
  property(count, names, values, "Database", &database);
  property(count, names, values, "User_Name", &user);
  property(count, names, values, "Password", &password);
  property(count, names, values, "Port", &port);
  conn->mysql = mysql_init(NULL);
  mysql_options(conn->mysql, MYSQL_SET_CHARSET_NAME, "utf8mb4");
  int result = E_NONE;
  if (!mysql_real_connect(conn->mysql, host, user, password, database, port ? atoi(port) : 0, NULL, 0)) {
    result = fail(conn, E_CONNECTION_FAILED, mysql_error(conn->mysql));
    mysql_close(conn->mysql);
    conn->mysql = NULL;
  }
  free(host); free(database); free(user); free(password); free(port);
  return result;
}

int DBXConnection_Disconnect(Conn *conn)
{
  if (conn->mysql) mysql_close(conn->mysql);
  conn->mysql = NULL;
  return E_NONE;
}

int DBXConnection_SetCallbackEvent(Conn *conn, intptr_t handle, void *callback) { return E_NONE; }

int DBXConnection_GetIsolation(Conn *conn, int *isolation) { *isolation = conn->isolation; return E_NONE; }

int DBXConnection_GetVendorProperty(Conn *conn, const WCHAR *name, WCHAR *value, int max)
{
  char *n = narrow(name);
  const char *v = strcasecmp(n, "ProductName") == 0 ? "MySQL"
    : (strcasecmp(n, "ProductVersion") == 0 || strcasecmp(n, "ServerVersion") == 0) && conn->mysql ? mysql_get_server_info(conn->mysql) : "";
  free(n);
  widen(v, strlen(v), value, max);
  return E_NONE;
}

static int query(Conn *conn, const char *sql)
{
  return mysql_query(conn->mysql, sql) ? fail(conn, E_VENDOR, mysql_error(conn->mysql)) : E_NONE;
}

/* Isolation as TDBXIsolations numbers it: read committed, repeatable read, dirty read, serializable. */
int DBXConnection_BeginTransaction(Conn *conn, intptr_t *transaction, int isolation)
{
  static const char *levels[] = { "READ COMMITTED", "REPEATABLE READ", "READ UNCOMMITTED", "SERIALIZABLE" };
  char sql[80];
  snprintf(sql, sizeof sql, "SET TRANSACTION ISOLATION LEVEL %s", levels[isolation >= 0 && isolation < 4 ? isolation : 0]);
  int result = query(conn, sql);
  if (result == E_NONE) result = query(conn, "START TRANSACTION");
  conn->isolation = isolation;
  *transaction = ++conn->transactions;
  return result;
}

int DBXConnection_Commit(Conn *conn, intptr_t transaction) { return query(conn, "COMMIT"); }
int DBXConnection_Rollback(Conn *conn, intptr_t transaction) { return query(conn, "ROLLBACK"); }

/* Commands: SQL text, or a table's name for Dbx.Table. */
int DBXConnection_CreateCommand(Conn *conn, const WCHAR *type, Command **command)
{
  char *t = narrow(type);
  int table = strcasecmp(t, "Dbx.Table") == 0;
  int known = table || !*t || strcasecmp(t, "Dbx.SQL") == 0;
  char message[256];
  snprintf(message, sizeof message, "Command type %s is not supported by this driver", t);
  free(t);
  *command = NULL;
  if (!known) return fail(conn, E_NOT_SUPPORTED, message);
  *command = calloc(1, sizeof(Command));
  (*command)->conn = conn;
  (*command)->table = table;
  (*command)->b.kind = K_COMMAND;
  return E_NONE;
}

int DBXCommand_CreateParameterRow(Command *command, ParamRow **row)
{
  if (!command->row) { command->row = calloc(1, sizeof(ParamRow)); command->row->b.kind = K_PARAMETERS; }
  *row = command->row;
  return E_NONE;
}

int DBXCommand_SetMaxBlobSize(Command *command, int64_t size) { return E_NONE; }
int DBXCommand_SetRowSetSize(Command *command, int64_t size) { return E_NONE; }

int DBXCommand_Prepare(Command *command, const WCHAR *sql, int count)
{
  char *text = narrow(sql);
  if (command->table) {
    char *select = malloc(strlen(text) + 20);
    sprintf(select, "SELECT * FROM %s", text);
    free(text);
    text = select;
  }
  free_reader(command->reader);
  command->reader = NULL;
  if (command->stmt) mysql_stmt_close(command->stmt);
  command->stmt = mysql_stmt_init(command->conn->mysql);
  int result = mysql_stmt_prepare(command->stmt, text, strlen(text)) ? fail(command, E_VENDOR, mysql_stmt_error(command->stmt)) : E_NONE;
  free(text);
  return result;
}

int DBXCommand_Execute(Command *command, Reader **reader)
{
  *reader = NULL;
  if (!command->stmt) return fail(command, E_VENDOR, "The command is not prepared");
  unsigned long count = mysql_stmt_param_count(command->stmt);
  MYSQL_BIND *binds = calloc(count ? count : 1, sizeof(MYSQL_BIND));
  my_bool yes = 1;
  for (unsigned long i = 0; i < count; i++) {
    Param *p = command->row && (int)i < command->row->count ? &command->row->params[i] : NULL;
    if (!p || !p->set) { free(binds); return fail(command, 11, "A parameter's value is not set"); }
    if (p->is_null) { binds[i].buffer_type = MYSQL_TYPE_NULL; binds[i].is_null = &yes; continue; }
    binds[i].buffer_type = p->type;
    switch (p->type) {
      case MYSQL_TYPE_LONGLONG: binds[i].buffer = &p->i; break;
      case MYSQL_TYPE_DOUBLE: binds[i].buffer = &p->d; break;
      case MYSQL_TYPE_DATE: case MYSQL_TYPE_TIME: case MYSQL_TYPE_DATETIME: binds[i].buffer = &p->t; break;
      default: binds[i].buffer = p->s; binds[i].buffer_length = p->len; binds[i].length = &p->len; break;
    }
  }
  free_reader(command->reader);
  command->reader = NULL;
  int result = E_NONE;
  if (mysql_stmt_bind_param(command->stmt, binds) || mysql_stmt_execute(command->stmt))
    result = fail(command, E_VENDOR, mysql_stmt_error(command->stmt));
  free(binds);
  if (result != E_NONE) return result;
  MYSQL_RES *meta = mysql_stmt_result_metadata(command->stmt);
  command->rows = meta ? 0 : (long long)mysql_stmt_affected_rows(command->stmt);
  if (meta) *reader = command->reader = open_reader(command, command->stmt, meta);
  return E_NONE;
}

int DBXCommand_ExecuteImmediate(Command *command, const WCHAR *sql, Reader **reader)
{
  int result = DBXCommand_Prepare(command, sql, 0);
  return result != E_NONE ? result : DBXCommand_Execute(command, reader);
}

int DBXCommand_GetNextReader(Command *command, Reader **reader) { *reader = NULL; return E_NONE; }
int DBXCommand_GetRowsAffected(Command *command, int64_t *rows) { *rows = command->rows; return E_NONE; }

/* Closing: a reader gives its rows back; a command closes its statement and its parameter row,
   which it owns; a connection disconnects. */
int DBXBase_Close(Base *handle)
{
  if (!handle) return E_NONE;
  if (handle->kind == K_COMMAND) {
    Command *c = (Command *)handle;
    free_reader(c->reader);
    if (c->stmt) mysql_stmt_close(c->stmt);
    if (c->row) { for (int j = 0; j < c->row->count; j++) free(c->row->params[j].s); free(c->row->params); free(c->row); }
    free(c);
  } else if (handle->kind == K_READER) {
    Reader *r = (Reader *)handle;
    if (r->command) r->command->reader = NULL;
    free_reader(r);
  } else if (handle->kind == K_CONNECTION) {
    DBXConnection_Disconnect((Conn *)handle);
    free(handle);
  } else if (handle->kind == K_DRIVER)
    free(handle);
  return E_NONE;
}
