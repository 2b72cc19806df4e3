// WinForms under libgdiplus must not run tests in parallel.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
