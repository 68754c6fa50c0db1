/*
 * Base class for adapters that map a source code to a target code. SetAditionalState must supply
 * an InOutState before Adapt runs, because derived adapters choose their result from m_inOutState.
 */
using System;
using System.Collections.Generic;
using CommonData.Enterprise;
using BrabeTro;

namespace NorreTra {
    
    public abstract class EventAdapter : IDataAdapter {

        protected InOutState m_inOutState;

        public abstract IList<string> SourceEvents { get; }

        public abstract string Adapt(string source);

        public void SetAditionalState(object state) {
            var inOutState = state as InOutState?;
            if (!inOutState.HasValue) {
                // Any boxed value other than an InOutState is rejected here.
                throw new ArgumentOutOfRangeException("state", state.GetType().Name + " is not a required InOutState instance");
            }
            m_inOutState = inOutState.Value;
        }
    }
}
