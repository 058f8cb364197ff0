/* Stand-in for the Lenovo SDK's ./libs/LYSDK2.dll (Lenovo ID sign-in and billing), which is not
 * rebuilt here. It exports only what SDKLenovo calls, with UTF-8 strings. Sign-in hands the login
 * callback a token that it makes; pay writes the order's reply and, as billing, answers unpaid:
 * the pay-status callback gets 10 (user cancelled). */
#include <stdio.h>
#include <string.h>
#include <time.h>

typedef void (*login_callback)(const char *loginInfo);
typedef void (*logout_callback)(int errorCode);
typedef void (*paystatus_callback)(int nRetCode, const char *orderNum);

static login_callback on_login;
static logout_callback on_logout;
static int logins;

int LYSDK_LidInit(const char *appInfo, login_callback login, logout_callback logout)
{
    int ok = appInfo != NULL && appInfo[0] != '\0';
    on_login = ok ? login : NULL;
    on_logout = ok ? logout : NULL;
    return ok ? 0 : -1;
}

int LYSDK_LidLogin(void *handle)
{
    char info[256];
    if (on_login == NULL)
        return -1;
    snprintf(info, sizeof info, "{\"nErrno\":0,\"wszToken\":\"standin-%ld-%d\",\"wszSysAccount\":\"standin-account\"}",
             (long)time(NULL), ++logins);
    on_login(info);
    return 0;
}

int LYSDK_LidLogout(void)
{
    if (on_logout == NULL)
        return -1;
    on_logout(0);
    return 0;
}

/* Copies the string value of "orderNo" in json, as it stands there, into out. */
static void order_no(const char *json, char *out, size_t size)
{
    const char *p = strstr(json, "\"orderNo\"");
    size_t n = 0;
    if (p != NULL)
        p += strspn(p + 9, " \t\r\n:") + 9;
    if (p != NULL && *p == '"')
        for (p++; *p != '\0' && *p != '"' && n + 2 < size; n++) {
            if (*p == '\\' && p[1] != '\0')
                out[n++] = *p++;
            out[n] = *p++;
        }
    out[n] = '\0';
}

int LYSDK_Pay(void *handle, const char *prikey, const char *in_param, char *outbufer,
              int outbuferLenght, paystatus_callback callback)
{
    char order[128];
    if (prikey == NULL || prikey[0] == '\0' || in_param == NULL)
        return -1;
    order_no(in_param, order, sizeof order);
    if (outbufer != NULL && outbuferLenght > 0)
        snprintf(outbufer, (size_t)outbuferLenght,
                 "{\"code\":0,\"message\":\"order created\",\"data\":{\"tradeNo\":\"%s\",\"tradeUrl\":\"https://pay.standin.invalid/%s\"}}",
                 order, order);
    if (callback != NULL)
        callback(10, order);
    return 0;
}
