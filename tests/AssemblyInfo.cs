// BaseMemory keeps its reader in a static field and the device stand-in is one process per test,
// so the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
