using Xunit;

// The engine stand-in is one process-wide world, as Unity's is: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
