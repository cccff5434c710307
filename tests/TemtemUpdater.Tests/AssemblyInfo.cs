using Xunit;

// Several tests change static state of the library (converters, dump functions), so they run one
// at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
