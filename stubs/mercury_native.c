/*
 * Stand-in for the nesting engine's native message and problem objects (the mercury library). A
 * message is a plain holder of what the engine, the host, puts in it; a problem definition keeps
 * the values it is given. There is no nesting engine here.
 */
#include <stddef.h>

typedef struct {
    int type;
    int instanceId;
    char own[20];
    int nestCount;   /* offset 28, read by the managed code */
    int mercuryId;   /* offset 32, read by the managed code */
    int nestedSheets;
    double utilization;
} OutputMessage;

typedef struct {
    double value;
    unsigned char customSort;
} ProblemDefinition;

_Static_assert(offsetof(OutputMessage, nestCount) == 28 && offsetof(OutputMessage, mercuryId) == 32, "message");

static int lastInstanceId;

OutputMessage *OutputMessageConstruct(OutputMessage *m, int mercuryId)
{
    m->instanceId = __atomic_add_fetch(&lastInstanceId, 1, __ATOMIC_SEQ_CST);
    m->mercuryId = mercuryId;
    return m;
}
int MessageGetInstanceID(OutputMessage *m) { return m->instanceId; }

/* One nest on a sheet, repeated multiplicity times. */
void OutputMessageAddSheet(OutputMessage *m, int sheetId, int multiplicity)
{
    (void)sheetId;
    m->nestCount++;
    m->nestedSheets += multiplicity;
}
void OutputMessageAddItem(OutputMessage *m, int partId, double utilization, int quantity)
{
    (void)partId;
    m->utilization += utilization * quantity;
}
int OutputMessageGetCount(OutputMessage *m) { return m->nestedSheets; }
double OutputMessageGetUtilization(OutputMessage *m) { return m->utilization; }

ProblemDefinition *ProblemDefinitionConstruct(ProblemDefinition *p, double value)
{
    p->value = value;
    p->customSort = 0;
    return p;
}
void ProblemSetCustomSort(ProblemDefinition *p, unsigned char customSort) { p->customSort = customSort; }
