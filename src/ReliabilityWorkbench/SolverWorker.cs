/*
 * Runs one evaluation of a fault-tree model on its own thread and records the outcome in state.
 * Start launches Run, which calls EvaluateNode with the owning worker's TargetIndex in Node mode,
 * or EvaluateGate otherwise. Run then maps the returned status: Cancelled to Cancelled, Success to
 * Completed, and any other status to Failed.
 */
using System;
using System.Threading;

namespace ReliabilityWorkbench
{
	internal class SolverWorker
    {
        /// <summary>
        /// Holds NotStarted (0) until Run begins, then Running until a final state is written.
        /// </summary>
        public WorkerState state;
        public bool isDone;
        public FaultTreeModel problem;
        private Thread thread;
        private Int32[] bitMasks;
        public Int32 index;
		public bool useAlternate;
		
		private AnalysisWorker job;
		public AnalysisState.SearchMode searchMode;

        public SolverWorker(FaultTreeModel model, AnalysisWorker worker,  AnalysisState.SearchMode mode, Int32 itemIndex, bool alternate)
        {
            thread = new Thread(Run);
			problem = model;
			job = worker;
			searchMode = mode;
			useAlternate = alternate;
				
			// bitMasks[i] holds 1 << i, for example bitMasks[3] = 8; bitMasks[31] shifts into the
			// sign bit and equals int.MinValue.
			bitMasks = new Int32[32];
			bitMasks[0] = 1;
			for (int i = 1; i < 32; i++)
			{
				bitMasks[i] = bitMasks[i - 1] << 1;
			}

            index = itemIndex;
		}

		#region Public

        /// <summary>
        /// Starts the thread created in the constructor; a Thread can be started only once, so a
        /// second call throws.
        /// </summary>
        public void Start()
        {
            thread.Start();
        }

		#endregion


		#region Private

        public enum WorkerState : int
		{
			NotStarted = 0,
			Running = 1,
			Completed = 2,
			Failed = 3,
            Cancelled = 4
		}

        private void Run()
        {
            state = WorkerState.Running;
            if (searchMode == AnalysisState.SearchMode.Node)
            {
                AnalysisState.SolveStatus errorReasonCode1 = AnalysisState.EvaluateNode(problem, index, job.TargetIndex, useAlternate);
                if (errorReasonCode1 == AnalysisState.SolveStatus.Cancelled)
                {
                    state = WorkerState.Cancelled;

                    return;
                }
                if (errorReasonCode1 != AnalysisState.SolveStatus.Success)
                {
                    state = WorkerState.Failed;

                    return;
                }
                state = WorkerState.Completed;

                return;
            }
            AnalysisState.SolveStatus errorReasonCode2 = AnalysisState.EvaluateGate(problem, index);
            if (errorReasonCode2 == AnalysisState.SolveStatus.Cancelled)
            {
                state = WorkerState.Cancelled;

                return;
            }
            if (errorReasonCode2 != AnalysisState.SolveStatus.Success)
            {
                state = WorkerState.Failed;

                return;
            }
            state = WorkerState.Completed;
		}

		#endregion
	}
}
