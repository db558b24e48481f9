using Xunit;

// Windows Forms under Mono (one X11 connection per process) is not thread-safe: run the tests one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
