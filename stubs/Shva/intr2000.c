/* Stand-in for intr2000 in Shva's intr32.dll: the terminal software of the Shva clearing house
   (a payment service). Built with gcc into libintr2000.so; TelraLio.exe.config maps
   c:\Shva\intr32.dll to it. It clears nothing: it approves a Luhn-valid card whose expiry has not
   passed (a J=2 card check skips the expiry test), else answers 33 (bad card number) or 36
   (expired card), in the 140-byte int_ot layout clsShvaStdCall and FrmMain read.
   The request and env carry no terminator: they are read only as far as their layout implies. */
#include <stdio.h>
#include <string.h>
#include <time.h>

static int isd(int c) { return c >= '0' && c <= '9'; }

/* Length of "C<sum>[*<stars>]D<6 digits>T<4 digits>" at s, or 0 when s does not start it. */
static int block(const unsigned char *s)
{
    int i = 1, k;
    if (s[0] != 'C' || !isd(s[1])) return 0;
    while (isd(s[i])) i++;
    if (s[i] == '*') { i++; while (isd(s[i])) i++; }
    if (s[i++] != 'D') return 0;
    for (k = 0; k < 6; k++) if (!isd(s[i++])) return 0;
    if (s[i++] != 'T') return 0;
    for (k = 0; k < 4; k++) if (!isd(s[i++])) return 0;
    return i;
}

static int luhn(const char *p)
{
    int n = strlen(p), i, d, t = 0;
    if (n < 8 || n > 19) return 0;
    for (i = 0; i < n; i++) {
        if (!isd(p[n - 1 - i])) return 0;
        d = p[n - 1 - i] - '0';
        if (i % 2) { d *= 2; if (d > 9) d -= 9; }
        t += d;
    }
    return t % 10 == 0;
}

/* Card type (CreditCodes 1..6) from the first digits. */
static int cardtype(const char *p)
{
    if (p[0] == '4') return 2;                         /* Visa (Cal) */
    if (p[0] == '5') return 6;                         /* Mastercard (Leumi Card) */
    if (p[0] == '3' && (p[1] == '4' || p[1] == '7')) return 4;   /* Amex */
    if (p[0] == '3' && (p[1] == '0' || p[1] == '6' || p[1] == '8')) return 3;   /* Diners */
    if (p[0] == '3' && p[1] == '5') return 5;          /* JCB */
    return 1;                                          /* Isracard */
}

/* Card names in DOS Hebrew (byte 128 = alef), logical order. */
static const char *names[7] = { "",
    "\x89\x99\x98\x80\x8b\x98\x88",                              /* Isracard */
    "\x85\x89\x86\x84",                                          /* Visa */
    "\x83\x89\x89\x90\x98\x91",                                  /* Diners */
    "\x80\x8e\x98\x89\x97\x8f \x80\x97\x91\x94\x98\x91",         /* American Express */
    "JCB",
    "\x8e\x80\x91\x88\x98\x97\x80\x98\x83" };                    /* Mastercard */

/* Running Shva number, kept in INTR2000.SEQ in the IWRI= folder of env. */
static long nextseq(const unsigned char *env)
{
    char path[300], *w = path;
    long seq = 0;
    int i;
    FILE *f;
    for (i = 0; i < 200 && !(env[i] == 'I' && !memcmp(env + i, "IWRI=", 5)); i++)
        if (env[i] < 0x20 || env[i] > 0x7E) return time(NULL) % 100000000;
    if (i == 200) return time(NULL) % 100000000;
    for (i += 5; env[i] != ';' && env[i] >= 0x20 && env[i] <= 0x7E && w < path + 260; i++)
        *w++ = env[i] == '\\' ? '/' : env[i];
    while (w > path && w[-1] == '/') w--;
    strcpy(w, "/INTR2000.SEQ");
    if ((f = fopen(path, "r")) != NULL) { if (fscanf(f, "%ld", &seq) != 1) seq = 0; fclose(f); }
    seq++;
    if ((f = fopen(path, "w")) != NULL) { fprintf(f, "%ld\n", seq); fclose(f); }
    return seq;
}

int intr2000(unsigned char *int_in, unsigned char *int_ot, unsigned char *env)
{
    char r[141], pan[20] = "", exp[5] = "0000", auth[11] = "", b[32];
    int c, d, p, i, n, j = 0, code, type;
    const char *nm;
    time_t now = time(NULL);
    struct tm *tm = localtime(&now);

    /* The card field runs from byte 1 to the amount block. */
    for (c = 1; c < 512 && int_in[c] >= 0x20 && int_in[c] <= 0x7E; c++)
        if (block(int_in + c)) break;
    if (c == 512 || !block(int_in + c)) {   /* not a request of this layout */
        memset(r, ' ', 140); memcpy(r, "033", 3);
        memcpy(int_ot, r, 140);
        return 0;
    }
    for (d = c + 1; int_in[d] != 'D'; d++) ;
    if (int_in[0] == 'B') {            /* typed card and its expiry T<MMYY> */
        for (i = 1; i < c && i < 20; i++) pan[i - 1] = int_in[i];
        pan[i - 1] = 0;
        if (c > 20) pan[0] = 'X';
        memcpy(exp, int_in + d + 8, 4);
    } else {                           /* track: the digits before '=', then YYMM */
        for (i = 1; i < c && int_in[i] != '='; i++) ;
        p = i;
        while (p > 1 && isd(int_in[p - 1]) && i - p < 19) p--;
        memcpy(pan, int_in + p, i - p); pan[i - p] = 0;
        if (i + 4 < c && isd(int_in[i + 1]) && isd(int_in[i + 2]) && isd(int_in[i + 3]) && isd(int_in[i + 4])) {
            exp[0] = int_in[i + 3]; exp[1] = int_in[i + 4]; exp[2] = int_in[i + 1]; exp[3] = int_in[i + 2];
        }
        if (i == c) {                  /* no '=': not a track but the pinpad's number, a pinpad read: a test Visa card */
            strcpy(pan, "4580000000000000");
            sprintf(b, "12%02d", (tm->tm_year + 3) % 100);
            memcpy(exp, b, 4);
        }
    }
    p = d + 12;
    if (int_in[p] == 'E') for (p++, n = 0; isd(int_in[p]); p++) if (n < 10) { auth[n++] = int_in[p]; auth[n] = 0; }
    if (int_in[p] == 'J' && isd(int_in[p + 1])) j = int_in[p + 1] - '0';

    code = 0;
    if (!luhn(pan)) code = 33;
    else if (j != 2) {
        int mm = (exp[0] - '0') * 10 + exp[1] - '0', yy = (exp[2] - '0') * 10 + exp[3] - '0';
        if (mm < 1 || mm > 12 || (2000 + yy) * 12 + mm < (tm->tm_year + 1900) * 12 + tm->tm_mon + 1) code = 36;
    }

    memset(r, ' ', 140);
    sprintf(b, "%03d", code); memcpy(r, b, 3);
    n = strlen(pan);
    memset(r + 4, '0', 19); memcpy(r + 23 - (n > 19 ? 19 : n), pan, n > 19 ? 19 : n);
    type = cardtype(pan);
    r[23] = type == 2 ? '2' : type == 6 ? '1' : '0';          /* brand: Visa, Mastercard, other */
    r[24] = type == 5 ? '1' : '0' + type;                       /* financer: Isracard for JCB */
    memcpy(r + 29, exp, 4);
    r[59] = '0' + type;
    if (code == 0) {
        if (!memcmp(int_in + d + 1, "51", 2)) memcpy(r + 60, "53", 2);
        else if (!memcmp(int_in + d + 1, "52", 2)) memcpy(r + 60, "52", 2);
        else memcpy(r + 60, "02", 2);
    } else memcpy(r + 60, "00", 2);
    memcpy(r + 65, int_in + d + 5, 2);                          /* presence code, echoed */
    r[68] = '1';
    r[69] = auth[0] ? '8' : '1';
    memset(r + 70, '0', 7);
    if (auth[0]) { n = strlen(auth); if (n > 7) memcpy(r + 70, auth + n - 7, 7); else memcpy(r + 77 - n, auth, n); }
    if (code == 0 && j != 2) {
        long seq = nextseq(env);
        if (!auth[0]) { sprintf(b, "%07ld", seq % 10000000); memcpy(r + 70, b, 7); }
        sprintf(b, "%08ld", seq % 100000000); memcpy(r + 95, b, 8);
    }
    nm = names[type];
    n = strlen(nm);
    for (i = 0; i < n; i++)             /* Hebrew in visual order, as Shva's terminal gives it */
        r[103 + i] = (unsigned char)nm[0] >= 0x80 ? nm[n - 1 - i] : nm[i];
    memcpy(int_ot, r, 140);
    return 0;
}
