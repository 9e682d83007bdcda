using Xunit;

// The tests share one process, one database and the program's singletons (caches, alert engine,
// connection profiles), which the program itself starts once, before its work; so they run one
// after another, as the program's own jobs start.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
