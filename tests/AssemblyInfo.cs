using Xunit;

// The add-in keeps static state (the Excel application, the task panes), and Windows Forms runs on one thread.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
