using Xunit;

// The tests share the settings file and the server address it holds.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
