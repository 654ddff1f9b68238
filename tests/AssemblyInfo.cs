using Xunit;

// the engine stand-in is one player: tests that run it go one after another
[assembly: CollectionBehavior(DisableTestParallelization = true)]
