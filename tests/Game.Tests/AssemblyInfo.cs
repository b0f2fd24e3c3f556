using Xunit;

// The engine stand-in, like Unity, runs one scene at a time: tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
