/*
 * Checks that a fresh SQLite message cache stores two messages with the same Id under different
 * cache ids.
 */
namespace brirelio.DataTransfer.MessagesCache.EFCore.SQLite
{
	using System.IO;
	using Microsoft.VisualStudio.TestTools.UnitTesting;

	[TestClass]
	public class CacheTest
	{
		[TestMethod]
		public void OpensCacheAndStoresMessages()
		{
			// Deleting the file first makes each run start without an old database.
			File.Delete("messages.db");
			new EFCoreSqliteMessageCache(null, "a");
			using var db = new EFCoreSqliteContext();
			db.AddRange(new EFCoreMessage { CacheId = "a", Id = 1 }, new EFCoreMessage { CacheId = "b", Id = 1 });
			db.SaveChanges();
			Assert.HasCount(2, db.Set<EFCoreMessage>());
		}
	}
}
