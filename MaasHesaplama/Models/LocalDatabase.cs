/*
 * Wraps a sqlite-net async connection for KisiTbl rows. The constructor opens the database and
 * ensures the table exists, and each method returns the library's Task directly for the caller to
 * await.
 */
using SQLite;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace MaasHesaplama.Models
{
	public class LocalDatabase
    {
        readonly SQLiteAsyncConnection _database;
        public LocalDatabase(string dbPath)
        {
            _database = new SQLiteAsyncConnection(dbPath, true);
            // Wait() blocks until the table exists, so later calls can rely on it. A failure here
            // surfaces from the constructor wrapped in an AggregateException.
            _database.CreateTableAsync<KisiTbl>().Wait();
        }
        public Task<List<KisiTbl>> GetKisiTblsAsync()
        {
            return _database.Table<KisiTbl>().ToListAsync();
        }
        public Task<KisiTbl> GetKisiTblAsync(int id)
        {
            // Returns null when no row has this ID.
            return _database.Table<KisiTbl>().Where(i => i.ID == id).FirstOrDefaultAsync();
        }
        public Task<int> SaveKisiTblAsync(KisiTbl KisiTbl)
        {
            return _database.InsertAsync(KisiTbl);
        }
        public Task<int> UpdateKisiTblAsync(KisiTbl KisiTbl)
        {
            return _database.UpdateAsync(KisiTbl);
        }
        public Task<int> DeleteKisiTblAsync(KisiTbl KisiTbl)
        {
            return _database.DeleteAsync(KisiTbl);
        }
    }
}
