/*
 * Stand-in for the Oracle client library (libclntsh.so): the OCI calls that Mono's
 * System.Data.OracleClient makes for this project's jobs, handing the SQL to SQLite.
 * The connection's Data Source names the SQLite file; the SQL must be SQLite's.
 *
 * Served: environment and handles, sign-on (server attach, session), prepare, bind by
 * name (:name), execute, describe (type, size, scale, name), define and fetch (text,
 * numbers as text, dates), row count, statement type, transactions (a change made
 * without OCI_COMMIT_ON_SUCCESS opens one), error text, the
 * character-set conversions (UTF-8) and the NLS separators. Nothing else.
 *
 *     gcc -shared -fPIC -o libclntsh.so oci.c -lsqlite3
 */
#define _GNU_SOURCE
#include <sqlite3.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

#define OCI_SUCCESS 0
#define OCI_ERROR (-1)
#define OCI_NO_DATA 100

enum { H_ENV = 1, H_ERROR, H_SERVICE, H_STMT, H_BIND, H_DEFINE, H_SERVER = 8, H_SESSION, H_TRANS, H_PARAM = 53 };
enum { T_CHR = 1, T_NUM = 2, T_INT = 3, T_FLT = 4, T_STR = 5, T_LNG = 8, T_VCS = 9, T_DAT = 12, T_BIN = 23, T_LBI = 24, T_AFC = 96 };

typedef struct handle handle;
typedef struct bind { char *name; int type, len, null; void *data; struct bind *next; } bind;
typedef struct define { int pos, type, size; void *value; int16_t *ind; uint16_t *len; struct define *next; } define;

struct handle {
	int type;
	/* error */
	int code;
	char message[512];
	/* server */
	sqlite3 *db;
	/* service */
	handle *server;
	/* statement */
	char *sql;
	sqlite3_stmt *stmt;
	int pending, rows;
	bind *binds;
	define *defines;
	/* parameter descriptor */
	handle *owner;
	int pos;
};

static handle *make(int type)
{
	handle *h = calloc(1, sizeof(handle));
	h->type = type;
	return h;
}

static int fail(handle *err, int code, const char *message)
{
	if (err) {
		err->code = code;
		snprintf(err->message, sizeof err->message, "ORA-%05d: %s", code, message);
	}
	return OCI_ERROR;
}

static int fail_db(handle *err, sqlite3 *db)
{
	int rc = sqlite3_errcode(db) & 0xFF;
	return fail(err, rc == SQLITE_CONSTRAINT ? 1 : rc == SQLITE_ERROR ? 900 : 20000 + rc, sqlite3_errmsg(db));
}

static void finish(handle *s)
{
	if (s->stmt)
		sqlite3_finalize(s->stmt);
	s->stmt = NULL;
	s->pending = s->rows = 0;
	while (s->defines) {
		define *d = s->defines;
		s->defines = d->next;
		free(d);
	}
}

static void drop_binds(handle *s)
{
	while (s->binds) {
		bind *b = s->binds;
		s->binds = b->next;
		free(b->name);
		free(b->data);
		free(b);
	}
}

static void release(handle *h)
{
	if (!h)
		return;
	if (h->type == H_STMT) {
		finish(h);
		drop_binds(h);
		free(h->sql);
	}
	if (h->type == H_SERVER && h->db)
		sqlite3_close(h->db);
	free(h);
}

int OCIEnvCreate(void **envp, uint32_t mode, void *ctx, void *m, void *r, void *f, size_t extra, void **usr)
{
	*envp = make(H_ENV);
	return OCI_SUCCESS;
}

int OCIHandleAlloc(const void *parent, void **hp, uint32_t type, size_t extra, void **usr)
{
	*hp = make(type);
	return OCI_SUCCESS;
}

int OCIHandleFree(void *h, uint32_t type)
{
	release(h);
	return OCI_SUCCESS;
}

int OCIDescriptorAlloc(const void *parent, void **dp, uint32_t type, size_t extra, void **usr)
{
	*dp = make(type);
	return OCI_SUCCESS;
}

int OCIDescriptorFree(void *d, uint32_t type)
{
	release(d);
	return OCI_SUCCESS;
}

int OCIAttrSet(void *target, uint32_t type, void *value, uint32_t size, uint32_t attr, handle *err)
{
	handle *h = target;
	if (type == H_SERVICE && attr == 6)
		h->server = value;
	return OCI_SUCCESS;
}

static int statement_type(const char *sql)
{
	static const char *words[] = { "SELECT", "UPDATE", "DELETE", "INSERT", "CREATE", "DROP", "ALTER", "BEGIN", "DECLARE" };
	while (*sql == ' ' || *sql == '\t' || *sql == '\r' || *sql == '\n' || *sql == '(')
		sql++;
	if (!strncasecmp(sql, "WITH", 4))
		return 1;
	for (int i = 0; i < 9; i++)
		if (!strncasecmp(sql, words[i], strlen(words[i])))
			return i + 1;
	return 0;
}

/* The column's Oracle type: from its declared type, or from the value of the first row. */
static int column_type(handle *s, int i)
{
	const char *decl = sqlite3_column_decltype(s->stmt, i);
	if (decl) {
		if (strcasestr(decl, "CHAR") || strcasestr(decl, "CLOB") || strcasestr(decl, "TEXT"))
			return T_CHR;
		if (strcasestr(decl, "DATE") || strcasestr(decl, "TIME"))
			return T_DAT;
		if (strcasestr(decl, "BLOB") || strcasestr(decl, "RAW"))
			return T_BIN;
		if (strcasestr(decl, "INT") || strcasestr(decl, "NUM") || strcasestr(decl, "DEC") || strcasestr(decl, "REAL")
		    || strcasestr(decl, "FLOA") || strcasestr(decl, "DOUB"))
			return T_NUM;
	}
	switch (s->pending ? sqlite3_column_type(s->stmt, i) : SQLITE_TEXT) {
	case SQLITE_INTEGER:
	case SQLITE_FLOAT:
		return T_NUM;
	case SQLITE_BLOB:
		return T_BIN;
	default:
		return T_CHR;
	}
}

static int column_scale(handle *s, int i)
{
	const char *decl = sqlite3_column_decltype(s->stmt, i);
	const char *comma = decl ? strchr(decl, ',') : NULL;
	return comma ? atoi(comma + 1) : 0;
}

int OCIAttrGet(const void *target, uint32_t type, void *out, uint32_t *size, uint32_t attr, handle *err)
{
	const handle *h = target;
	if (type == H_STMT) {
		switch (attr) {
		case 9:  /* row count */
			*(int32_t *) out = h->rows;
			return OCI_SUCCESS;
		case 18: /* column count */
			*(int32_t *) out = h->stmt ? sqlite3_column_count(h->stmt) : 0;
			return OCI_SUCCESS;
		case 24: /* statement type */
			*(uint16_t *) out = statement_type(h->sql ? h->sql : "");
			return OCI_SUCCESS;
		}
	}
	if (type == H_PARAM) {
		handle *s = h->owner;
		int i = h->pos - 1, t = column_type(s, i);
		const char *name;
		switch (attr) {
		case 1:  /* data size */
			*(uint16_t *) out = t == T_NUM ? 22 : t == T_DAT ? 7 : t == T_BIN ? 2000 : 4000;
			return OCI_SUCCESS;
		case 2:  /* data type */
			*(uint16_t *) out = t;
			return OCI_SUCCESS;
		case 4:  /* name */
			name = sqlite3_column_name(s->stmt, i);
			*(const char **) out = name;
			if (size)
				*size = strlen(name);
			return OCI_SUCCESS;
		case 5:  /* precision */
			*(uint8_t *) out = 0;
			return OCI_SUCCESS;
		case 6:  /* scale */
			*(int8_t *) out = column_scale(s, i);
			return OCI_SUCCESS;
		case 7:  /* nullable */
			*(int32_t *) out = 1;
			return OCI_SUCCESS;
		}
	}
	return fail(err, 24315, "attribute is not served by this stand-in");
}

int OCIServerAttach(handle *server, handle *err, const char *dblink, int32_t len, uint32_t mode)
{
	char path[4096];
	snprintf(path, sizeof path, "%.*s", (int) len, dblink ? dblink : "");
	if (sqlite3_open_v2(path, &server->db, SQLITE_OPEN_READWRITE | SQLITE_OPEN_CREATE, NULL) != SQLITE_OK) {
		fail_db(err, server->db);
		sqlite3_close(server->db);
		server->db = NULL;
		return OCI_ERROR;
	}
	sqlite3_busy_timeout(server->db, 10000);
	return OCI_SUCCESS;
}

int OCIServerDetach(handle *server, handle *err, uint32_t mode)
{
	sqlite3_close(server->db);
	server->db = NULL;
	return OCI_SUCCESS;
}

int OCISessionBegin(handle *svc, handle *err, handle *session, uint32_t cred, uint32_t mode)
{
	return svc->server && svc->server->db ? OCI_SUCCESS : fail(err, 12154, "could not resolve the connect identifier");
}

int OCISessionEnd(handle *svc, handle *err, handle *session, uint32_t mode)
{
	return OCI_SUCCESS;
}

int OCIServerVersion(handle *h, handle *err, char *buf, uint32_t size, uint8_t type)
{
	snprintf(buf, size, "Oracle stand-in on SQLite %s", sqlite3_libversion());
	return OCI_SUCCESS;
}

int OCINlsGetInfo(void *h, handle *err, char *buf, size_t size, uint16_t item)
{
	/* 45 and 87: decimal separators; 46 and 88: group separators. */
	snprintf(buf, size, "%s", item == 45 || item == 87 ? "." : item == 46 || item == 88 ? "," : "");
	return OCI_SUCCESS;
}

int OCIStmtPrepare(handle *s, handle *err, const char *sql, uint32_t len, uint32_t language, uint32_t mode)
{
	finish(s);
	drop_binds(s);
	free(s->sql);
	s->sql = malloc(len + 1);
	memcpy(s->sql, sql, len);
	s->sql[len] = 0;
	return OCI_SUCCESS;
}

/* The value is copied now: the caller's buffer need not outlive this call. */
int OCIBindByName(handle *s, void **bindp, handle *err, const char *name, int32_t namelen, void *value, int32_t size,
                  uint16_t type, int16_t *ind, uint16_t *alen, uint16_t *rcode, uint32_t maxarr, uint32_t *curel, uint32_t mode)
{
	bind *b = calloc(1, sizeof(bind));
	b->name = malloc(namelen + 2);
	sprintf(b->name, "%s%.*s", name[0] == ':' ? "" : ":", (int) namelen, name);
	b->type = type;
	b->null = (ind && *ind == -1) || size <= 0 || !value;
	if (!b->null) {
		b->len = type == T_STR ? (int) strnlen(value, size * 4) : size;
		b->data = malloc(b->len + 1);
		memcpy(b->data, value, b->len);
	}
	b->next = s->binds;
	s->binds = b;
	*bindp = NULL;
	return OCI_SUCCESS;
}

static void date_text(const unsigned char *d, char *text)
{
	sprintf(text, "%04d-%02d-%02d %02d:%02d:%02d", (d[0] - 100) * 100 + d[1] - 100, d[2], d[3], d[4] - 1, d[5] - 1, d[6] - 1);
}

static void bind_all(handle *s)
{
	char text[32];
	for (bind *b = s->binds; b; b = b->next) {
		int i = sqlite3_bind_parameter_index(s->stmt, b->name);
		if (!i)
			continue;
		if (b->null)
			sqlite3_bind_null(s->stmt, i);
		else if (b->type == T_DAT) {
			date_text(b->data, text);
			sqlite3_bind_text(s->stmt, i, text, -1, SQLITE_TRANSIENT);
		} else if (b->type == T_INT)
			sqlite3_bind_int64(s->stmt, i, b->len == 8 ? *(int64_t *) b->data : b->len == 2 ? *(int16_t *) b->data
			                   : b->len == 1 ? *(int8_t *) b->data : *(int32_t *) b->data);
		else if (b->type == T_FLT)
			sqlite3_bind_double(s->stmt, i, b->len == 4 ? *(float *) b->data : *(double *) b->data);
		else if (b->type == T_BIN || b->type == T_LBI)
			sqlite3_bind_blob(s->stmt, i, b->data, b->len, SQLITE_TRANSIENT);
		else
			sqlite3_bind_text(s->stmt, i, b->data, b->len, SQLITE_TRANSIENT);
	}
}

int OCIStmtExecute(handle *svc, handle *s, handle *err, uint32_t iters, uint32_t rowoff, void *in, void *out, uint32_t mode)
{
	sqlite3 *db = svc->server ? svc->server->db : NULL;
	int rc;
	finish(s);
	if (!db)
		return fail(err, 3114, "not connected");
	if (sqlite3_prepare_v2(db, s->sql, -1, &s->stmt, NULL) != SQLITE_OK)
		return fail_db(err, db);
	bind_all(s);
	if (mode & 0x10) /* describe only */
		return OCI_SUCCESS;
	/* as in Oracle, a change made without OCI_COMMIT_ON_SUCCESS opens a transaction that waits for commit */
	if (!(mode & 0x20) && !sqlite3_stmt_readonly(s->stmt) && sqlite3_get_autocommit(db))
		sqlite3_exec(db, "BEGIN", NULL, NULL, NULL);
	rc = sqlite3_step(s->stmt);
	if (rc == SQLITE_ROW) {
		s->pending = 1;
		if (iters) {
			while ((rc = sqlite3_step(s->stmt)) == SQLITE_ROW)
				;
			s->pending = 0;
		}
	}
	if (rc != SQLITE_ROW && rc != SQLITE_DONE)
		return fail_db(err, db);
	if (!sqlite3_stmt_readonly(s->stmt))
		s->rows = sqlite3_changes(db);
	return OCI_SUCCESS;
}

int OCIParamGet(const handle *h, uint32_t type, handle *err, void **param, uint32_t pos)
{
	handle *p;
	if (!h->stmt || pos < 1 || (int) pos > sqlite3_column_count(h->stmt))
		return fail(err, 24334, "no descriptor for this position");
	p = make(H_PARAM);
	p->owner = (handle *) h;
	p->pos = pos;
	*param = p;
	return OCI_SUCCESS;
}

int OCIDefineByPos(handle *s, void **defp, handle *err, uint32_t pos, void *value, int32_t size, uint16_t type,
                   int16_t *ind, uint16_t *len, uint16_t *rcode, uint32_t mode)
{
	define *d = calloc(1, sizeof(define));
	d->pos = pos;
	d->type = type;
	d->size = size;
	d->value = value;
	d->ind = ind;
	d->len = len;
	d->next = s->defines;
	s->defines = d;
	*defp = NULL;
	return OCI_SUCCESS;
}

static void number_text(sqlite3_stmt *stmt, int i, char *text)
{
	double v = sqlite3_column_double(stmt, i);
	if (sqlite3_column_type(stmt, i) == SQLITE_INTEGER)
		sprintf(text, "%lld", (long long) sqlite3_column_int64(stmt, i));
	else {
		sprintf(text, "%.15g", v);
		if (strchr(text, 'e'))
			sprintf(text, "%.10f", v);
	}
}

static void put(define *d, sqlite3_stmt *stmt)
{
	int i = d->pos - 1, n;
	char number[64];
	const void *src;
	int null = sqlite3_column_type(stmt, i) == SQLITE_NULL;
	if (d->ind)
		*d->ind = null ? -1 : 0;
	if (null) {
		if (d->len)
			*d->len = 0;
		return;
	}
	if (d->type == T_DAT) {
		int y = 0, mo = 1, dd = 1, h = 0, mi = 0, se = 0;
		unsigned char *out = d->value;
		sscanf((const char *) sqlite3_column_text(stmt, i), "%d-%d-%d%*c%d:%d:%d", &y, &mo, &dd, &h, &mi, &se);
		out[0] = y / 100 + 100; out[1] = y % 100 + 100; out[2] = mo; out[3] = dd;
		out[4] = h + 1; out[5] = mi + 1; out[6] = se + 1;
		n = 7;
	} else {
		if (d->type != T_BIN && d->type != T_LBI && sqlite3_column_type(stmt, i) != SQLITE_TEXT
		    && sqlite3_column_type(stmt, i) != SQLITE_BLOB) {
			number_text(stmt, i, number);
			src = number;
			n = strlen(number);
		} else {
			src = d->type == T_BIN || d->type == T_LBI ? sqlite3_column_blob(stmt, i) : (const void *) sqlite3_column_text(stmt, i);
			n = sqlite3_column_bytes(stmt, i);
		}
		if (n > d->size)
			n = d->size;
		memcpy(d->value, src, n);
	}
	if (d->len)
		*d->len = n;
}

int OCIStmtFetch(handle *s, handle *err, uint32_t nrows, uint16_t orientation, uint32_t mode)
{
	int rc;
	if (!s->stmt)
		return OCI_NO_DATA;
	if (s->pending)
		s->pending = 0;
	else if ((rc = sqlite3_step(s->stmt)) != SQLITE_ROW)
		return rc == SQLITE_DONE ? OCI_NO_DATA : fail_db(err, sqlite3_db_handle(s->stmt));
	for (define *d = s->defines; d; d = d->next)
		put(d, s->stmt);
	s->rows++;
	return OCI_SUCCESS;
}

static int transact(handle *svc, handle *err, const char *sql)
{
	sqlite3 *db = svc->server ? svc->server->db : NULL;
	if (!db)
		return fail(err, 3114, "not connected");
	if (strcmp(sql, "BEGIN") && sqlite3_get_autocommit(db))
		return OCI_SUCCESS;
	return sqlite3_exec(db, sql, NULL, NULL, NULL) == SQLITE_OK ? OCI_SUCCESS : fail_db(err, db);
}

int OCITransStart(handle *svc, handle *err, uint32_t timeout, uint32_t flags)
{
	return transact(svc, err, "BEGIN");
}

int OCITransCommit(handle *svc, handle *err, uint32_t flags)
{
	return transact(svc, err, "COMMIT");
}

int OCITransRollback(handle *svc, handle *err, uint32_t flags)
{
	return transact(svc, err, "ROLLBACK");
}

int OCIErrorGet(handle *h, uint32_t record, char *sqlstate, int32_t *code, char *buf, uint32_t size, uint32_t type)
{
	if (record != 1 || !h || !h->code)
		return OCI_NO_DATA;
	*code = h->code;
	snprintf(buf, size, "%s", h->message);
	return OCI_SUCCESS;
}

/* Text is UTF-8 here; the caller's side is UTF-16. A source ends at its first NUL. */
int OCICharSetToUnicode(void *env, uint16_t *dst, size_t dstlen, const unsigned char *src, size_t srclen, size_t *rsize)
{
	size_t n = 0;
	for (size_t i = 0; i < srclen && src[i];) {
		uint32_t c = src[i++];
		int more = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
		c &= more == 3 ? 0x07 : more == 2 ? 0x0F : more == 1 ? 0x1F : 0x7F;
		while (more-- && i < srclen)
			c = (c << 6) | (src[i++] & 0x3F);
		if (c >= 0x10000) {
			if (dst && n + 1 < dstlen) {
				dst[n] = 0xD800 | ((c - 0x10000) >> 10);
				dst[n + 1] = 0xDC00 | (c & 0x3FF);
			}
			n += 2;
		} else {
			if (dst && n < dstlen)
				dst[n] = c;
			n++;
		}
	}
	if (dst && n < dstlen)
		dst[n] = 0;
	*(int32_t *) rsize = n;
	return OCI_SUCCESS;
}

int OCIUnicodeToCharSet(void *env, unsigned char *dst, size_t dstlen, const uint16_t *src, size_t srclen, size_t *rsize)
{
	size_t n = 0;
	unsigned char out[4];
	for (size_t i = 0; i < srclen; i++) {
		uint32_t c = src[i];
		int k;
		if (c >= 0xD800 && c < 0xDC00 && i + 1 < srclen)
			c = 0x10000 + ((c - 0xD800) << 10) + (src[++i] - 0xDC00);
		if (c < 0x80)
			out[0] = c, k = 1;
		else if (c < 0x800)
			out[0] = 0xC0 | c >> 6, out[1] = 0x80 | (c & 0x3F), k = 2;
		else if (c < 0x10000)
			out[0] = 0xE0 | c >> 12, out[1] = 0x80 | ((c >> 6) & 0x3F), out[2] = 0x80 | (c & 0x3F), k = 3;
		else
			out[0] = 0xF0 | c >> 18, out[1] = 0x80 | ((c >> 12) & 0x3F), out[2] = 0x80 | ((c >> 6) & 0x3F), out[3] = 0x80 | (c & 0x3F), k = 4;
		for (int j = 0; j < k; j++, n++)
			if (dst && n < dstlen)
				dst[n] = out[j];
	}
	*(int32_t *) rsize = n;
	return OCI_SUCCESS;
}
