/* Stand-in for the 360 SDK's ./libs/Base.dll, a billing service that is not rebuilt here.
 * It exports only what SDK360 calls, with UTF-16 strings and cdecl. Init checks its arguments;
 * pay refuses before a successful init and, as billing, answers unpaid unless a test's own call
 * to StandIn_SetPaid has set it to paid. buf comes with no length, so it is not read. */
#include <stdint.h>

#define STANDIN_INIT_REFUSED 1
#define STANDIN_NOT_INITED 2
#define STANDIN_UNPAID 3

static int inited;
static int paid;

int SDK360Init(const uint16_t *appId, uint64_t qid)
{
    inited = appId != 0 && appId[0] != 0 && qid != 0;
    return inited ? 0 : STANDIN_INIT_REFUSED;
}

int SDK360Pay(const uint16_t *orderId, int amount, int orderCreateTime, const uint16_t *userId,
              const uint16_t *productId, const uint16_t *productDescription, unsigned char *buf)
{
    if (!inited)
        return STANDIN_NOT_INITED;
    return paid ? 0 : STANDIN_UNPAID;
}

void StandIn_SetPaid(int value)
{
    paid = value;
}
