using Xunit;

// The tests create WinForms controls; under Mono they must not run on several threads at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
