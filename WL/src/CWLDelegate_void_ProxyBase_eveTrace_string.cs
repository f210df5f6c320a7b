/*
 * Adapts a WL runtime delegate into a ProxyBase.eveTrace callback that forwards one string
 * argument to it.
 */
namespace WL {
    public class CWLDelegate_void_ProxyBase_eveTrace_string : WLangage.Runtime.CWDDelegateWL {
        private void fWLDelegate(string p0) {
            this.Enter();
            // The count 1 matches the single AddParam call that follows.
            this.PrepareAppel(1);
            this.AddParam(p0);
            this.ExecuteDelegate(null);
            this.Exit();
        }
        public override object GetDelegate() {
            return new ProxyWdl.ProxyBase.eveTrace(this.fWLDelegate);
        }
    }
}
