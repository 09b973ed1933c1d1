using System.Runtime.CompilerServices;

// The backup's database helper can be replaced by the tests (ErpDBTableBakAndRestoreJob.DBHelperCreator).
[assembly: InternalsVisibleTo("JalvaRen.Middleware.Tests")]
