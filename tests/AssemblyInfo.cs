using Xunit;

// The meter, gauge and trigger managers are static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
