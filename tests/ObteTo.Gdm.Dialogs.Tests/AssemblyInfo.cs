using Xunit;

// The dialog tests create WinForms windows; Mono's WinForms runs them safely on one thread only.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
