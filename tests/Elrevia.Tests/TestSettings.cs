using Xunit;

// The parts keep static state (service locators, metadata caches, the modeling core) and Windows
// Forms runs under Mono's single driver, so the test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
