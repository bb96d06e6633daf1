// WinForms under Mono crashes when GUI tests run in parallel.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
