using System.Collections.Generic;

namespace DataAccess.Entities;

public partial class DeviceTaskMethodic {
    IList<ReactionMix> reactionMixes;
    long reactionMixesIdMethodic;

    /// <summary>
    /// The reaction mixes of this task methodic's methodic; each sample or reagent takes one
    /// position per mix. Loaded on first read and again only when IdMethodic changes.
    /// </summary>
    public IList<ReactionMix> ReactionMixes {
        get {
            if (reactionMixes == null || reactionMixesIdMethodic != IdMethodic) {
                var idMethodic = IdMethodic;
                reactionMixes = ReactionMix.Find(o => o.IdMethodic == idMethodic);
                reactionMixesIdMethodic = idMethodic;
            }
            return reactionMixes;
        }
    }
}
