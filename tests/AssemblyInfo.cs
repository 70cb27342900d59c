using Xunit;

// Several jobs read or write files relative to the working folder (Configuration.xml), so the
// tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
