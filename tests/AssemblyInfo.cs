using Xunit;

// The program keeps its settings in files beside the executable, shared by every test
[assembly: CollectionBehavior(DisableTestParallelization = true)]
