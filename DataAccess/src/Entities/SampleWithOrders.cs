/*
 * Declares a cancel-reason enum and an interface pairing an order list with a flag for whether it
 * was initiated.
 */
using System.Collections.Generic;

namespace DataAccess.Entities;

public enum SampleCancelEditMessage {
    None,
    SameFullIdExists
}

public interface ISampleWithOrders {
    List<SampleMethodic> Orders { get; }
    bool OrdersInitiated { get; set; }
}
