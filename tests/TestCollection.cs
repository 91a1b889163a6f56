using Xunit;

// The program keeps its state in statics (ObjectPool, InventorySources, the settings).
[assembly: CollectionBehavior(DisableTestParallelization = true)]
