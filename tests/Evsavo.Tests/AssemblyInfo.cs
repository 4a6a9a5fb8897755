using Xunit;

// Windows Forms under Mono shares one driver: build and show controls one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
