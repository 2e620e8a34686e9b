// The engine stand-in is static: tests run one after another.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
