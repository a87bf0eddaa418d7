using Xunit;

// The import/export and report handlers are static registries shared by every manager; the tests
// run one at a time so each sees only the handlers it registers.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
