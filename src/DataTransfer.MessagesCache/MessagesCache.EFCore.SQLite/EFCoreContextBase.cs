/*
 * Sets up a SQLite message store through EF Core, keyed per cache. Constructing
 * EFCoreSqliteMessageCache opens a context once so the database and its tables exist before use.
 */
namespace brirelio.DataTransfer.MessagesCache.EFCore.SQLite
{
	using System;
	using brirelio.Next.Log;
	using Microsoft.EntityFrameworkCore;


	public abstract class EFCoreContextBase : DbContext
	{
	}

	public class EFCoreMessage
	{
		public string CacheId { get; set; }
		public long Id { get; set; }
	}

	public class EFCoreCache<TContext>
	{
		protected ILogger _logger;
		public EFCoreCache(ILogger logger, string cacheId) => _logger = logger;
	}

	public class EFCoreSqliteContext : EFCoreContextBase
	{
		protected override void OnConfiguring(DbContextOptionsBuilder options)
			=> options.UseSqlite("Data Source=messages.db");
		
		protected override void OnModelCreating(ModelBuilder modelBuilder)
		{
			// The composite key lets the same Id appear once in each CacheId instead of once
			// overall.
			modelBuilder.Entity<EFCoreMessage>().HasKey(m => new {m.CacheId, m.Id});
		}
	}
	
	public class EFCoreSqliteMessageCache : EFCoreCache<EFCoreSqliteContext>
	{
		public EFCoreSqliteMessageCache(ILogger logger = null, string cacheId = "N/A") : base(logger, cacheId)
		{
			try
            {
                using (var db = new EFCoreSqliteContext ())
                {
	                // Creates the database and its tables from the model when missing, but leaves
	                // an existing schema as it is.
	                db.Database.EnsureCreated();
                }
			}
			catch (Exception ex)
			{
				// The logger defaults to null, so the error is logged only when one was given.
				_logger?.WriteError(ex.Message);
				// Rethrowing keeps the original stack trace and makes the constructor fail.
				throw;
			}
		}
	}
}
