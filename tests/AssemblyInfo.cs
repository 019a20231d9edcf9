// The engine stand-in is one world per process
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
