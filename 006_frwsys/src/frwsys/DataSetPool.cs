/*
 * Keeps a queue of cleared, reusable DataSet objects for each name. SetColonneDataSet records the
 * column names for a name, SetDataSet strips a returned dataset back to those columns and enqueues
 * it, and GetDataSet dequeues one or returns null. mMinCount tracks each queue's low-water mark
 * since the last trim, and a five-minute timer uses that mark to drop datasets that stayed idle.
 * mPool's lock guards both the queues and the marks, while mColonneDataset has its own lock. When
 * the option disables pooling, no collections are created and every public method returns without
 * touching them.
 */
namespace frwsys {
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Data;
	using System.Diagnostics;
	using System.Threading;
	using System.Linq;
    using Fasterflect;

	public static class DataSetPool {
		/// <summary>
		/// Only the exact option value "false" turns pooling off; a missing option or any other
		/// value leaves it on.
		/// </summary>
		private static bool mIsPoolEnabled = true;
		private static long ForzaResetBytes;
		private const int MaxFullCapacity = 3000;
		private const int ClientCapacity = 300;
		private static int StartCapacity;
		private static int MaxCapacity;
		private const int MinCapacity = 50;
		private const int TimerTimeout = 300000;
		private static bool mForzaReset = false;
		private static Dictionary<String, HashSet<String>> mColonneDataset;
		private static Dictionary<String, Queue<DataSet>> mPool;
		private static Dictionary<String, int> mMinCount;
		private static Timer mTimer;

		// Constructor 
		static DataSetPool() {
			if (ImpostazioniApplicazione.OpzioniApplicazione.Contains("AbilitaDatasetPool")) {
				if ((string)(ImpostazioniApplicazione.OpzioniApplicazione["AbilitaDatasetPool"]) == "false") {
					mIsPoolEnabled = false;
				}
				else {
					mIsPoolEnabled = true;
				}
			}

			if (mIsPoolEnabled) {
				mPool = new Dictionary<String, Queue<DataSet>>();
				mColonneDataset = new Dictionary<String, HashSet<String>>();
				mMinCount = new Dictionary<String, int>();

				mForzaReset = false;

				long memoria = Convert.ToInt64(Utility.GetRAM());

				// Hosts whose Utility.GetRAM value exceeds 1024*1024 get a higher memory threshold
				// for forced trimming and a larger starting queue limit.
				if (memoria > 1024 * 1024) {
					ForzaResetBytes = 400L * 1024 * 1024;
					StartCapacity = 1000;
				}
				else {
					ForzaResetBytes = 250L * 1024 * 1024;
					StartCapacity = 600;
				}

				MaxCapacity = StartCapacity;

				TimerCallback tm = new TimerCallback(TimerDelegate);
				// create a five minute timer tick
				mTimer = new System.Threading.Timer(tm, null, TimerTimeout, TimerTimeout);
			}
		}

		// Event handler for the timer
		static void TimerDelegate(Object parametro) {
			// Trimming runs on every tick while managed memory exceeds ForzaResetBytes. Otherwise
			// a tick only sets mForzaReset, so the following tick trims, which gives one trim
			// every second tick.
			if (mForzaReset || GC.GetTotalMemory(false) > ForzaResetBytes) {
				lock (mPool) {
					foreach (KeyValuePair<String, Queue<DataSet>> kv in mPool) {
						Queue<DataSet> queue = kv.Value;
						int OldMinCount = GetMinCount(kv.Key);

						if (OldMinCount > MinCapacity) //Queste chiavi non le tocco
						{
							int totalcount = queue.Count;

							// Dequeues up to the low-water mark, which is how many datasets sat
							// unused since the last reset, but never below 50. A mark of 120 with
							// 150 queued removes 100; with 200 queued it removes 120.
							for (int i = 0; i < OldMinCount; i++) {
								if (queue.Count <= MinCapacity) {
									break;
								}

								queue.Dequeue();
							}

							#region Tracing
							Trace.WriteLineIf(Diagnostica.traceSwitch.TraceVerbose, DateTime.Now.ToString() + " DATASET POOL, riduzione pool " + kv.Key + " di: " + (totalcount - queue.Count).ToString());
							#endregion
						}

						// Forced so that the mark restarts from the current size for the next
						// interval.
						SetMinCount(kv.Key, queue.Count, true);

						#region Tracing
						Trace.WriteLineIf(Diagnostica.traceSwitch.TraceVerbose, DateTime.Now.ToString() + " DATASET POOL, dimensione coda di " + kv.Key + ": " + queue.Count.ToString());
						#endregion
					}
				}

				mForzaReset = false;
			}
			else {
				mForzaReset = true;
			}
		}

		private static int GetMinCount(String fullName) {
			int priValue;
			lock (mPool) {
				if (!mMinCount.TryGetValue(fullName, out priValue)) {
					priValue = 0;
				}
			}

			return priValue;
		}

		/// <summary>
		/// Unless forced, the mark only goes down, so a new key starts at 0 and stays 0 until the
		/// timer resets it. This method is also called inside lock(mPool), which works because
		/// Monitor locks are reentrant.
		/// </summary>
		private static void SetMinCount(String fullName, int count, bool force) {
			int priValue;
			lock (mPool) {
				if (force) {
					mMinCount[fullName] = count;
					return;
				}

				if (!mMinCount.TryGetValue(fullName, out priValue)) {
					priValue = 0;
					mMinCount[fullName] = priValue;
				}

				if (count < priValue) {
					mMinCount[fullName] = count;
				}
			}
		}

		/// <summary>
		/// Sets the queue limit to 300 per client, kept between StartCapacity and 3000. With
		/// StartCapacity 1000, 2 clients give 1000, 5 give 1500 and 10 give 3000.
		/// </summary>
		public static void SetClient(int value) {
			if (mIsPoolEnabled) {
				int capacity = ClientCapacity * value;

				if (capacity > StartCapacity) {
					if (capacity < MaxFullCapacity) {
						MaxCapacity = capacity;
					}
					else {
						MaxCapacity = MaxFullCapacity;
					}
				}
				else {
					MaxCapacity = StartCapacity;
				}

				#region Tracing
				Trace.WriteLineIf(Diagnostica.traceSwitch.TraceVerbose, DateTime.Now.ToString() + " DATASET POOL, MaxCapacity: " + MaxCapacity.ToString());
				#endregion
			}
		}

		/// <summary>
		/// Records the first table's column names only on the first call for a name; later calls
		/// keep the existing list.
		/// </summary>
		public static void SetColonneDataSet(String fullName, DataSet dataset) {
			if (mIsPoolEnabled) {
				if (!String.IsNullOrEmpty(fullName)) {
					HashSet<String> listaColonne;

					lock (mColonneDataset) {
						if (!mColonneDataset.TryGetValue(fullName, out listaColonne)) {
							listaColonne = new HashSet<String>();

							foreach (DataColumn dc in dataset.Tables[0].Columns) {
								listaColonne.Add(dc.ColumnName);
							}

							mColonneDataset.Add(fullName, listaColonne);
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns null when pooling is off, the name is empty or no dataset is queued, so callers
		/// must build a dataset themselves.
		/// </summary>
		public static DataSet GetDataSet(String fullName) {
			if (mIsPoolEnabled) {
				if (!String.IsNullOrEmpty(fullName)) {
					Queue<DataSet> queue;

					lock (mPool) {
						if (mPool.TryGetValue(fullName, out queue)) {
							if (queue.Count > 0) {
								// Records the queue size after this take as a possible new
								// low-water mark.
								SetMinCount(fullName, queue.Count - 1, false);

								return queue.Dequeue();
							}
						}

						SetMinCount(fullName, 0, false);
					}
				}
			}

			return null;
		}

		public static void SetDataSet(String fullName, DataSet dataset) {
			if (mIsPoolEnabled) {
				if (!String.IsNullOrEmpty(fullName) && dataset != null) {
					HashSet<String> listaColonne;

					bool trovato;

					lock (mColonneDataset) {
						trovato = mColonneDataset.TryGetValue(fullName, out listaColonne);
					}

					if (trovato) {
						// Rows are cleared and extra columns removed so that a reused dataset
						// matches the registered shape; XOID and OID are never removed.
						DataTable dt = dataset.Tables[0];

						dt.Clear();

						DataColumn dc = null;
						List<DataColumn> eliminaColonne = new List<DataColumn>();
						foreach (DataColumn col in dt.Columns) {
							if (col.ColumnName == "XOID") {
								dc = col;
							}

							if (!listaColonne.Contains(col.ColumnName) && col.ColumnName != "XOID" && col.ColumnName != "OID") {
								eliminaColonne.Add(col);
							}
						}

						// Removal happens after the loop because changing Columns while
						// enumerating it would throw.
						foreach (DataColumn col in eliminaColonne) {
							dt.Columns.Remove(col);
						}

						// Setting step and seed to -1 and then to 1 and 0 leaves XOID numbering at
						// seed 0 and step 1 for the reused table.
						if (dc != null) {
							dc.AutoIncrementStep = -1;
							dc.AutoIncrementSeed = -1;
							dc.AutoIncrementStep = 1;
							dc.AutoIncrementSeed = 0;
						}

						// Uses reflection on private DataTable fields ("_indexes", "_indexFields",
						// "Column") to drop any index that refers to a removed column.
						object indices = dt.GetFieldValue("_indexes");
						ArrayList eliminaIndici = new ArrayList();

						foreach (Object indice in (IList)indices) {
							IList colonne = (IList)indice.GetFieldValue("_indexFields");

							// Index field entries are value types, so each one is boxed by
							// WrapIfValueType before its Column field is read.
							foreach (ValueType colonna in colonne) {
								object c2 = colonna.WrapIfValueType();
								DataColumn col = (DataColumn)c2.GetFieldValue("Column");

								if (eliminaColonne.Contains(col)) {
									eliminaIndici.Add(indice);
									break;
								}
							}
						}

						// Matching indexes are collected first and removed here, so the list is
						// not changed while it is being enumerated.
						foreach (Object indice in eliminaIndici) {
							((IList)indices).Remove(indice);
						}

						Queue<DataSet> queue;

						lock (mPool) {
							if (mPool.TryGetValue(fullName, out queue)) {
								// A full queue drops the returned dataset instead of pooling it.
								if (queue.Count < MaxCapacity) {
									queue.Enqueue(dataset);
								}
							}
							else {
								queue = new Queue<DataSet>(MinCapacity);
								queue.Enqueue(dataset);
								mPool.Add(fullName, queue);
							}
						}
					}
					else {
						#region Tracing
						// A dataset whose name was never registered through SetColonneDataSet is
						// not pooled.
						Trace.WriteLineIf(Diagnostica.traceSwitch.TraceWarning, DateTime.Now.ToString() + " DATASET POOL, lista colonne non trovate: " + fullName);
						#endregion
					}
				}
			}
		}
	}
}
