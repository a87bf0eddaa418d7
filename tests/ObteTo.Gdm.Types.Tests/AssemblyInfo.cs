using Xunit;

// The dialogs' tests create WinForms controls; Mono's X11 driver is not safe to start from two
// test classes at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
