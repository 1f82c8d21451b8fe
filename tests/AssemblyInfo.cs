// The tests share one simulated scanner and its label file, so they run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
