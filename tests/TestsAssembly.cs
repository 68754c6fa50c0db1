// The program's state is static (the edition in CommonData.ConditionalBehaviours.Software, the
// database connection in BD.IDB, the task schedulers): test classes run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
