// Windows Forms under Mono keeps one X connection for the process: tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
