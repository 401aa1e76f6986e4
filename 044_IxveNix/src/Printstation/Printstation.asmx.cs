/*
 * Declares public events on a SOAP-over-HTTP client proxy derived from SoapHttpClientProtocol,
 * each with hand-written add and remove accessors that manage its subscriptions. Each accessor
 * reads the event's own delegate field and builds a new invocation list with Delegate.Combine or
 * Delegate.Remove. It then publishes that list with Interlocked.CompareExchange, retrying whenever
 * another thread changed the field in between. No lock is taken, so handlers can be attached and
 * detached from several threads at once without losing updates. Every event swaps a separate
 * field, so subscriptions to one event never force retries on another, and no call order between
 * accessors is required.
 */
namespace Printstation {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;


    public partial class Printstation : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Because the event has explicit accessors, outside code's += and -= land here, and inside
        /// the class the event name itself cannot be invoked as a delegate.
        /// </summary>
        public event GetJDFPropertyTranslationsCompletedEventHandler GetJDFPropertyTranslationsCompleted {
            add {
                // The field is read once up front. Later iterations reuse the value handed back by
                // CompareExchange, which is what the field held when the swap was attempted, so no
                // second read is needed.
                GetJDFPropertyTranslationsCompletedEventHandler current = this.il;
                GetJDFPropertyTranslationsCompletedEventHandler original;
                do {
                    // original is the snapshot the new list is built from. The swap only lands if
                    // the field still holds this snapshot, which keeps the stored list from being
                    // based on stale contents.
                    original = current;
                    // Delegate.Combine appends value's invocation list after original's and
                    // returns a new delegate without changing either input; for example, original
                    // [A] and value [B] give [A, B]. If original is null the result is value, and
                    // if value is null the result is original. The cast cannot fail because both
                    // operands have this same delegate type.
                    GetJDFPropertyTranslationsCompletedEventHandler updated = ((GetJDFPropertyTranslationsCompletedEventHandler)(System.Delegate.Combine(original, value)));
                    // CompareExchange writes updated only if the field still holds original, and
                    // it returns what it found there. For example, two threads both read [A] and
                    // add B and C. The first swap stores [A, B]; the second finds [A, B] instead
                    // of [A], so it loops and builds [A, B, C] from the fresh value.
                    current = System.Threading.Interlocked.CompareExchange(ref this.il, updated, original);
                } while (current != original);
            }
            // Removal mirrors the add accessor's retry loop, so a handler detached while another
            // thread attaches one is neither lost nor brought back.
            remove {
                GetJDFPropertyTranslationsCompletedEventHandler current = this.il;
                GetJDFPropertyTranslationsCompletedEventHandler original;
                do {
                    original = current;
                    // Delegate.Remove deletes the last occurrence of value's invocation list from
                    // original; for example, [A, B, A] minus A gives [A, B]. If value is null or
                    // not present, the list comes back unchanged. Removing the only handler yields
                    // null, leaving the event with no subscribers.
                    GetJDFPropertyTranslationsCompletedEventHandler updated = ((GetJDFPropertyTranslationsCompletedEventHandler)(System.Delegate.Remove(original, value)));
                    // When Remove found nothing to delete, the list written back equals the one
                    // read, and the loop ends after one pass.
                    current = System.Threading.Interlocked.CompareExchange(ref this.il, updated, original);
                } while (current != original);
            }
        }
        
        /// <summary>
        /// Subscribing a handler that is already attached adds a second entry rather than being
        /// ignored, so that handler runs twice per invocation; one -= takes off just one of the
        /// entries.
        /// </summary>
        public event GetLatestOrderDetailTrackingInfoCompletedEventHandler GetLatestOrderDetailTrackingInfoCompleted {
            add {
                GetLatestOrderDetailTrackingInfoCompletedEventHandler current = this.im;
                GetLatestOrderDetailTrackingInfoCompletedEventHandler original;
                // Each pass rebuilds the list from the latest snapshot, so under contention a
                // thread may combine several times before its swap lands. A failed swap means some
                // other write reached the field first.
                do {
                    original = current;
                    GetLatestOrderDetailTrackingInfoCompletedEventHandler updated = ((GetLatestOrderDetailTrackingInfoCompletedEventHandler)(System.Delegate.Combine(original, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.im, updated, original);
                } while (current != original);
            }
            remove {
                GetLatestOrderDetailTrackingInfoCompletedEventHandler current = this.im;
                GetLatestOrderDetailTrackingInfoCompletedEventHandler original;
                do {
                    original = current;
                    // Remove also accepts a multicast value: [A, B, C] minus [B, C] gives [A].
                    // However, [A, B, C] minus [A, C] leaves the list unchanged, because the
                    // removed list must appear as a contiguous run.
                    GetLatestOrderDetailTrackingInfoCompletedEventHandler updated = ((GetLatestOrderDetailTrackingInfoCompletedEventHandler)(System.Delegate.Remove(original, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.im, updated, original);
                } while (current != original);
            }
        }
        
        /// <summary>
        /// Handlers stay attached until removed through the accessor below. The stored list
        /// references each handler's target object, so a subscriber stays reachable for as long as
        /// the proxy keeps it in the list.
        /// </summary>
        public event GetLatestPriceTrackingInfoCompletedEventHandler GetLatestPriceTrackingInfoCompleted {
            add {
                GetLatestPriceTrackingInfoCompletedEventHandler current = this.io;
                GetLatestPriceTrackingInfoCompletedEventHandler original;
                do {
                    original = current;
                    GetLatestPriceTrackingInfoCompletedEventHandler updated = ((GetLatestPriceTrackingInfoCompletedEventHandler)(System.Delegate.Combine(original, value)));
                    // If the swap fails, updated is simply discarded; nothing outside this loop
                    // ever saw it, so a failed attempt has no visible effect.
                    current = System.Threading.Interlocked.CompareExchange(ref this.io, updated, original);
                } while (current != original);
            }
            remove {
                GetLatestPriceTrackingInfoCompletedEventHandler current = this.io;
                GetLatestPriceTrackingInfoCompletedEventHandler original;
                do {
                    original = current;
                    // Delegates match for removal by target and method, so a handler built from
                    // the same method on the same object matches even if a different delegate
                    // instance was passed to += earlier.
                    GetLatestPriceTrackingInfoCompletedEventHandler updated = ((GetLatestPriceTrackingInfoCompletedEventHandler)(System.Delegate.Remove(original, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.io, updated, original);
                } while (current != original);
            }
        }
        
        public event GetOrderStatusChangesCompletedEventHandler GetOrderStatusChangesCompleted {
            add {
                GetOrderStatusChangesCompletedEventHandler current = this.ip;
                GetOrderStatusChangesCompletedEventHandler original;
                do {
                    original = current;
                    // In the empty case no handlers are attached and original is null, so Combine
                    // returns value and the first successful swap stores the new handler alone.
                    GetOrderStatusChangesCompletedEventHandler updated = ((GetOrderStatusChangesCompletedEventHandler)(System.Delegate.Combine(original, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.ip, updated, original);
                } while (current != original);
            }
            remove {
                GetOrderStatusChangesCompletedEventHandler current = this.ip;
                GetOrderStatusChangesCompletedEventHandler original;
                do {
                    original = current;
                    // Detaching the last handler works like this: original [H] minus H gives null,
                    // and the field goes back to holding no delegate.
                    GetOrderStatusChangesCompletedEventHandler updated = ((GetOrderStatusChangesCompletedEventHandler)(System.Delegate.Remove(original, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.ip, updated, original);
                } while (current != original);
            }
        }
        
        /// <summary>
        /// Subscribers of this event use a field separate from every other event's, so a burst of
        /// subscriptions here never causes retries elsewhere.
        /// </summary>
        public event GetAllProductElementsCompletedEventHandler GetAllProductElementsCompleted {
            add {
                GetAllProductElementsCompletedEventHandler current = this.iq;
                GetAllProductElementsCompletedEventHandler original;
                do {
                    original = current;
                    // Handlers run in the order their swaps landed, not the order their += calls
                    // began. For example, if C's thread read first but B's swap landed first, [A]
                    // becomes [A, B, C].
                    GetAllProductElementsCompletedEventHandler updated = ((GetAllProductElementsCompletedEventHandler)(System.Delegate.Combine(original, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.iq, updated, original);
                } while (current != original);
            }
            remove {
                GetAllProductElementsCompletedEventHandler current = this.iq;
                GetAllProductElementsCompletedEventHandler original;
                do {
                    original = current;
                    // Handlers attached twice are taken off from the end first: [X, Y, X] minus X
                    // yields [X, Y], keeping the earlier registration's position.
                    GetAllProductElementsCompletedEventHandler updated = ((GetAllProductElementsCompletedEventHandler)(System.Delegate.Remove(original, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.iq, updated, original);
                } while (current != original);
            }
        }
        
        /// <summary>
        /// Both accessors tolerate a null value, because Combine and Remove then return the other
        /// operand; += null or -= null leaves the subscriptions as they were.
        /// </summary>
        public event GetProductSettingCompletedEventHandler GetProductSettingCompleted {
            add {
                GetProductSettingCompletedEventHandler current = this.ir;
                GetProductSettingCompletedEventHandler original;
                do {
                    original = current;
                    GetProductSettingCompletedEventHandler updated = ((GetProductSettingCompletedEventHandler)(System.Delegate.Combine(original, value)));
                    // The swap is atomic, so any thread reading the field sees either the whole
                    // old list or the whole new one, never a half-built list.
                    current = System.Threading.Interlocked.CompareExchange(ref this.ir, updated, original);
                } while (current != original);
            }
            remove {
                GetProductSettingCompletedEventHandler current = this.ir;
                GetProductSettingCompletedEventHandler original;
                do {
                    original = current;
                    GetProductSettingCompletedEventHandler updated = ((GetProductSettingCompletedEventHandler)(System.Delegate.Remove(original, value)));
                    // A removal does not affect a list that another thread is already invoking.
                    // Delegates are immutable, so that earlier snapshot still contains the
                    // handler.
                    current = System.Threading.Interlocked.CompareExchange(ref this.ir, updated, original);
                } while (current != original);
            }
        }
        
        /// <summary>
        /// None of these accessors share a helper, so a change to the retry logic has to be made in
        /// every accessor pair separately.
        /// </summary>
        public event GetAllProductsCompletedEventHandler GetAllProductsCompleted {
            add {
                GetAllProductsCompletedEventHandler current = this.it;
                GetAllProductsCompletedEventHandler original;
                do {
                    original = current;
                    // Combine with a multicast value splices its entire list in one step: original
                    // [A] plus value [B, C] gives [A, B, C].
                    GetAllProductsCompletedEventHandler updated = ((GetAllProductsCompletedEventHandler)(System.Delegate.Combine(original, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.it, updated, original);
                } while (current != original);
            }
            remove {
                GetAllProductsCompletedEventHandler current = this.it;
                GetAllProductsCompletedEventHandler original;
                do {
                    original = current;
                    // The removal is computed from original, the snapshot. After a failed swap the
                    // next pass resets original from the fresh value, so the result always
                    // reflects what the field held when the swap lands.
                    GetAllProductsCompletedEventHandler updated = ((GetAllProductsCompletedEventHandler)(System.Delegate.Remove(original, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.it, updated, original);
                } while (current != original);
            }
        }
        
        /// <summary>
        /// The delegate type named in the declaration fixes the handler signature. The compiler
        /// rejects a handler that does not convert to that type.
        /// </summary>
        public event GetAllMediaControlsCompletedEventHandler GetAllMediaControlsCompleted {
            add {
                GetAllMediaControlsCompletedEventHandler current = this.iu;
                GetAllMediaControlsCompletedEventHandler original;
                do {
                    original = current;
                    // Combine throws ArgumentException for delegates of different types, but
                    // original, value and the field all share one type here, so that path cannot
                    // occur.
                    GetAllMediaControlsCompletedEventHandler updated = ((GetAllMediaControlsCompletedEventHandler)(System.Delegate.Combine(original, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.iu, updated, original);
                } while (current != original);
            }
            remove {
                GetAllMediaControlsCompletedEventHandler current = this.iu;
                GetAllMediaControlsCompletedEventHandler original;
                do {
                    original = current;
                    // Detaching a handler that was never attached changes nothing: Remove returns
                    // the list unchanged and the event keeps its current subscribers.
                    GetAllMediaControlsCompletedEventHandler updated = ((GetAllMediaControlsCompletedEventHandler)(System.Delegate.Remove(original, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.iu, updated, original);
                } while (current != original);
            }
        }
        
        /// <summary>
        /// Attaching or detaching a handler only edits the delegate list; neither accessor makes a
        /// SOAP call.
        /// </summary>
        public event AddOrderDetailInfoToTrackinCompletedEventHandler AddOrderDetailInfoToTrackinCompleted {
            add {
                AddOrderDetailInfoToTrackinCompletedEventHandler current = this.iv;
                AddOrderDetailInfoToTrackinCompletedEventHandler original;
                do {
                    original = current;
                    // The cast back to the specific handler type is needed because
                    // Delegate.Combine is declared to return the base Delegate type, while the
                    // field and CompareExchange use this handler type.
                    AddOrderDetailInfoToTrackinCompletedEventHandler updated = ((AddOrderDetailInfoToTrackinCompletedEventHandler)(System.Delegate.Combine(original, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.iv, updated, original);
                } while (current != original);
            }
            remove {
                AddOrderDetailInfoToTrackinCompletedEventHandler current = this.iv;
                AddOrderDetailInfoToTrackinCompletedEventHandler original;
                do {
                    original = current;
                    // A handler added by another thread after the snapshot is kept. The failed
                    // swap retries from a list that already includes it, and Remove only takes out
                    // value.
                    AddOrderDetailInfoToTrackinCompletedEventHandler updated = ((AddOrderDetailInfoToTrackinCompletedEventHandler)(System.Delegate.Remove(original, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.iv, updated, original);
                } while (current != original);
            }
        }
        
        /// <summary>
        /// No lock is held while handlers are added or removed, so a handler that subscribes from
        /// inside another handler does not wait on anything here.
        /// </summary>
        public event SavePricingCompletedEventHandler SavePricingCompleted {
            add {
                SavePricingCompletedEventHandler current = this.iw;
                SavePricingCompletedEventHandler original;
                do {
                    original = current;
                    // Three threads adding B, C and D to [A] at the same time resolve like this:
                    // one swap lands per round and the other two retry. The last thread succeeds
                    // on its third pass, and all four handlers end up in the list.
                    SavePricingCompletedEventHandler updated = ((SavePricingCompletedEventHandler)(System.Delegate.Combine(original, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.iw, updated, original);
                } while (current != original);
            }
            remove {
                SavePricingCompletedEventHandler current = this.iw;
                SavePricingCompletedEventHandler original;
                do {
                    original = current;
                    // Two separate lambda expressions compile to different methods, so a delegate
                    // from one never removes a delegate from the other. Keep a reference to the
                    // handler if it must be detached later.
                    SavePricingCompletedEventHandler updated = ((SavePricingCompletedEventHandler)(System.Delegate.Remove(original, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.iw, updated, original);
                } while (current != original);
            }
        }
        
        /// <summary>
        /// Neither accessor reports failure: a -= that matches no handler and a += of null both
        /// complete silently.
        /// </summary>
        public event SaveOrderItemPricingCompletedEventHandler SaveOrderItemPricingCompleted {
            add {
                SaveOrderItemPricingCompletedEventHandler current = this.ix;
                SaveOrderItemPricingCompletedEventHandler original;
                do {
                    original = current;
                    // Mixing add and remove: the field holds [A, B], one thread adds C, and
                    // another removes A. If the remove lands first, the field is [B] and the adder
                    // retries to store [B, C]. The other order gives [A, B, C] and then [B, C].
                    SaveOrderItemPricingCompletedEventHandler updated = ((SaveOrderItemPricingCompletedEventHandler)(System.Delegate.Combine(original, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.ix, updated, original);
                } while (current != original);
            }
            remove {
                SaveOrderItemPricingCompletedEventHandler current = this.ix;
                SaveOrderItemPricingCompletedEventHandler original;
                do {
                    original = current;
                    // Because removal takes the last match, [A, B, A] with a concurrent -= A and
                    // += C ends as [A, B, C] whichever swap lands first.
                    SaveOrderItemPricingCompletedEventHandler updated = ((SaveOrderItemPricingCompletedEventHandler)(System.Delegate.Remove(original, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.ix, updated, original);
                } while (current != original);
            }
        }
        
        public event GetCurrentJobsByStatusCompletedEventHandler GetCurrentJobsByStatusCompleted {
            add {
                GetCurrentJobsByStatusCompletedEventHandler current = this.iy;
                GetCurrentJobsByStatusCompletedEventHandler original;
                do {
                    original = current;
                    // Combine has no side effects, so running it again on each failed pass under
                    // contention is harmless.
                    GetCurrentJobsByStatusCompletedEventHandler updated = ((GetCurrentJobsByStatusCompletedEventHandler)(System.Delegate.Combine(original, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.iy, updated, original);
                } while (current != original);
            }
            remove {
                GetCurrentJobsByStatusCompletedEventHandler current = this.iy;
                GetCurrentJobsByStatusCompletedEventHandler original;
                do {
                    original = current;
                    // Removal under contention: the field holds [A, B] and two threads both remove
                    // B. The first stores [A]; the second retries from [A], finds no B and writes
                    // [A] back, so B is removed only once.
                    GetCurrentJobsByStatusCompletedEventHandler updated = ((GetCurrentJobsByStatusCompletedEventHandler)(System.Delegate.Remove(original, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.iy, updated, original);
                } while (current != original);
            }
        }
        
        /// <summary>
        /// The pair has the same shape as the others, differing only in handler type and field. A
        /// new event of this kind needs both halves pointed at its own field of the matching type.
        /// </summary>
        public event GetAllPrintedOrderDetailsCompletedEventHandler GetAllPrintedOrderDetailsCompleted {
            add {
                GetAllPrintedOrderDetailsCompletedEventHandler current = this.iz;
                GetAllPrintedOrderDetailsCompletedEventHandler original;
                do {
                    original = current;
                    // With no subscribers, two threads add X and Y at once and both read null. The
                    // first swap stores X alone; the second fails, retries from X and stores [X,
                    // Y].
                    GetAllPrintedOrderDetailsCompletedEventHandler updated = ((GetAllPrintedOrderDetailsCompletedEventHandler)(System.Delegate.Combine(original, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.iz, updated, original);
                } while (current != original);
            }
            remove {
                GetAllPrintedOrderDetailsCompletedEventHandler current = this.iz;
                GetAllPrintedOrderDetailsCompletedEventHandler original;
                do {
                    original = current;
                    // Two concurrent removals of different handlers both take effect: [A, B, C]
                    // with A and C removed at the same time yields [B].
                    GetAllPrintedOrderDetailsCompletedEventHandler updated = ((GetAllPrintedOrderDetailsCompletedEventHandler)(System.Delegate.Remove(original, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.iz, updated, original);
                } while (current != original);
            }
        }
        
        public event GetJobTicketReportCompletedEventHandler GetJobTicketReportCompleted {
            add {
                GetJobTicketReportCompletedEventHandler current = this.ja;
                GetJobTicketReportCompletedEventHandler original;
                do {
                    original = current;
                    // The loop has no retry limit; it keeps rebuilding from the newest value until
                    // a swap lands.
                    GetJobTicketReportCompletedEventHandler updated = ((GetJobTicketReportCompletedEventHandler)(System.Delegate.Combine(original, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.ja, updated, original);
                } while (current != original);
            }
            remove {
                GetJobTicketReportCompletedEventHandler current = this.ja;
                GetJobTicketReportCompletedEventHandler original;
                do {
                    original = current;
                    // After the last handler is removed the field is null, and a later += starts
                    // again from Combine's null case.
                    GetJobTicketReportCompletedEventHandler updated = ((GetJobTicketReportCompletedEventHandler)(System.Delegate.Remove(original, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.ja, updated, original);
                } while (current != original);
            }
        }
        
        /// <summary>
        /// These accessors tie subscriptions to no particular thread; they can be called from any
        /// thread.
        /// </summary>
        public event GetCompletedOrdersCompletedEventHandler GetCompletedOrdersCompleted {
            add {
                GetCompletedOrdersCompletedEventHandler current = this.jb;
                GetCompletedOrdersCompletedEventHandler original;
                do {
                    original = current;
                    // Combine does not skip a handler that is already present: [A] plus A gives
                    // [A, A].
                    GetCompletedOrdersCompletedEventHandler updated = ((GetCompletedOrdersCompletedEventHandler)(System.Delegate.Combine(original, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.jb, updated, original);
                } while (current != original);
            }
            remove {
                GetCompletedOrdersCompletedEventHandler current = this.jb;
                GetCompletedOrdersCompletedEventHandler original;
                do {
                    original = current;
                    // A multicast value attached in one += is taken out as a block: after += [B,
                    // C] on [A], -= [B, C] gives back [A].
                    GetCompletedOrdersCompletedEventHandler updated = ((GetCompletedOrdersCompletedEventHandler)(System.Delegate.Remove(original, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.jb, updated, original);
                } while (current != original);
            }
        }
        
        public event GetCompletedOrderPricesCompletedEventHandler GetCompletedOrderPricesCompleted {
            add {
                GetCompletedOrderPricesCompletedEventHandler current = this.jc;
                GetCompletedOrderPricesCompletedEventHandler original;
                do {
                    original = current;
                    // On a retry, updated is recomputed from scratch, so a failed attempt's result
                    // never carries into the next pass.
                    GetCompletedOrderPricesCompletedEventHandler updated = ((GetCompletedOrderPricesCompletedEventHandler)(System.Delegate.Combine(original, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.jc, updated, original);
                } while (current != original);
            }
            remove {
                GetCompletedOrderPricesCompletedEventHandler current = this.jc;
                GetCompletedOrderPricesCompletedEventHandler original;
                do {
                    original = current;
                    // Remove does not throw for a missing handler, so -= can be called even when
                    // the handler may not be attached.
                    GetCompletedOrderPricesCompletedEventHandler updated = ((GetCompletedOrderPricesCompletedEventHandler)(System.Delegate.Remove(original, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.jc, updated, original);
                } while (current != original);
            }
        }
        
        public event GetCompletedOrdersSummaryCompletedEventHandler GetCompletedOrdersSummaryCompleted {
            add {
                GetCompletedOrdersSummaryCompletedEventHandler current = this.jd;
                GetCompletedOrdersSummaryCompletedEventHandler original;
                do {
                    original = current;
                    // Adding null to an empty field: Combine(null, null) is null, the swap stores
                    // null over null, and the loop exits at once.
                    GetCompletedOrdersSummaryCompletedEventHandler updated = ((GetCompletedOrdersSummaryCompletedEventHandler)(System.Delegate.Combine(original, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.jd, updated, original);
                } while (current != original);
            }
            remove {
                GetCompletedOrdersSummaryCompletedEventHandler current = this.jd;
                GetCompletedOrdersSummaryCompletedEventHandler original;
                do {
                    original = current;
                    // A removal that empties the list sets the field to null, which Combine treats
                    // as having no handlers on the next add.
                    GetCompletedOrdersSummaryCompletedEventHandler updated = ((GetCompletedOrdersSummaryCompletedEventHandler)(System.Delegate.Remove(original, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.jd, updated, original);
                } while (current != original);
            }
        }
        
        /// <summary>
        /// The add and remove accessors share one loop shape; only the library call in the middle
        /// differs, Combine for add and Remove for remove.
        /// </summary>
        public event GetCompletedJobsWithoutPriceCompletedEventHandler GetCompletedJobsWithoutPriceCompleted {
            add {
                GetCompletedJobsWithoutPriceCompletedEventHandler current = this.je;
                GetCompletedJobsWithoutPriceCompletedEventHandler original;
                do {
                    original = current;
                    // A delegate built from an instance method keeps that instance reachable
                    // through the stored list until the handler is removed.
                    GetCompletedJobsWithoutPriceCompletedEventHandler updated = ((GetCompletedJobsWithoutPriceCompletedEventHandler)(System.Delegate.Combine(original, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.je, updated, original);
                } while (current != original);
            }
            remove {
                GetCompletedJobsWithoutPriceCompletedEventHandler current = this.je;
                GetCompletedJobsWithoutPriceCompletedEventHandler original;
                do {
                    original = current;
                    // [A, B, C, D] minus [B, C] gives [A, D], but minus [C, B] leaves the list
                    // unchanged because the order must match too.
                    GetCompletedJobsWithoutPriceCompletedEventHandler updated = ((GetCompletedJobsWithoutPriceCompletedEventHandler)(System.Delegate.Remove(original, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.je, updated, original);
                } while (current != original);
            }
        }
        
        /// <summary>
        /// The accessors only store and remove delegates; neither of them invokes a handler.
        /// </summary>
        public event GetProductImageCompletedEventHandler GetProductImageCompleted {
            add {
                GetProductImageCompletedEventHandler current = this.jf;
                GetProductImageCompletedEventHandler original;
                do {
                    original = current;
                    // Combine keeps duplicates and order, so the stored list is the sequence of
                    // successful adds minus the entries taken off by successful removes.
                    GetProductImageCompletedEventHandler updated = ((GetProductImageCompletedEventHandler)(System.Delegate.Combine(original, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.jf, updated, original);
                } while (current != original);
            }
            remove {
                GetProductImageCompletedEventHandler current = this.jf;
                GetProductImageCompletedEventHandler original;
                do {
                    original = current;
                    // If another thread removed the same handler first, this pass finds no match
                    // and writes the list back as it was.
                    GetProductImageCompletedEventHandler updated = ((GetProductImageCompletedEventHandler)(System.Delegate.Remove(original, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.jf, updated, original);
                } while (current != original);
            }
        }
        
        public event GetOrderDetailsToPrintCompletedEventHandler GetOrderDetailsToPrintCompleted {
            add {
                GetOrderDetailsToPrintCompletedEventHandler current = this.jg;
                GetOrderDetailsToPrintCompletedEventHandler original;
                do {
                    original = current;
                    // Original [A, B] plus value A gives [A, B, A], and A then runs twice when the
                    // list is invoked.
                    GetOrderDetailsToPrintCompletedEventHandler updated = ((GetOrderDetailsToPrintCompletedEventHandler)(System.Delegate.Combine(original, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.jg, updated, original);
                } while (current != original);
            }
            remove {
                GetOrderDetailsToPrintCompletedEventHandler current = this.jg;
                GetOrderDetailsToPrintCompletedEventHandler original;
                do {
                    original = current;
                    // Removing A once from [A, B, A] leaves [A, B]; a second -= A leaves [B].
                    GetOrderDetailsToPrintCompletedEventHandler updated = ((GetOrderDetailsToPrintCompletedEventHandler)(System.Delegate.Remove(original, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.jg, updated, original);
                } while (current != original);
            }
        }
        
        public event GetOrderToPrintPriceCompletedEventHandler GetOrderToPrintPriceCompleted {
            add {
                GetOrderToPrintPriceCompletedEventHandler current = this.jh;
                GetOrderToPrintPriceCompletedEventHandler original;
                do {
                    original = current;
                    // value is the accessor's own parameter, so only original can go stale between
                    // the read and the swap.
                    GetOrderToPrintPriceCompletedEventHandler updated = ((GetOrderToPrintPriceCompletedEventHandler)(System.Delegate.Combine(original, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.jh, updated, original);
                } while (current != original);
            }
            remove {
                GetOrderToPrintPriceCompletedEventHandler current = this.jh;
                GetOrderToPrintPriceCompletedEventHandler original;
                do {
                    original = current;
                    // On contention, Remove runs again on the newer snapshot, and the handler is
                    // looked for in that newer list, not the one first read.
                    GetOrderToPrintPriceCompletedEventHandler updated = ((GetOrderToPrintPriceCompletedEventHandler)(System.Delegate.Remove(original, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.jh, updated, original);
                } while (current != original);
            }
        }
        
        public event AllowTransferToPrintStationsCompletedEventHandler AllowTransferToPrintStationsCompleted {
            add {
                AllowTransferToPrintStationsCompletedEventHandler current = this.ji;
                AllowTransferToPrintStationsCompletedEventHandler original;
                do {
                    original = current;
                    // Field [A, B]: this thread adds C while another removes B. If the remove
                    // lands first, this pass retries from [A] and stores [A, C].
                    AllowTransferToPrintStationsCompletedEventHandler updated = ((AllowTransferToPrintStationsCompletedEventHandler)(System.Delegate.Combine(original, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.ji, updated, original);
                } while (current != original);
            }
            remove {
                AllowTransferToPrintStationsCompletedEventHandler current = this.ji;
                AllowTransferToPrintStationsCompletedEventHandler original;
                do {
                    original = current;
                    // Matching uses only the delegate's target reference and method, so a handler
                    // can be removed regardless of the state its target object is in.
                    AllowTransferToPrintStationsCompletedEventHandler updated = ((AllowTransferToPrintStationsCompletedEventHandler)(System.Delegate.Remove(original, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.ji, updated, original);
                } while (current != original);
            }
        }
        
        /// <summary>
        /// There is no upper bound on retries; under heavy contention an accessor may loop several
        /// times before its swap lands.
        /// </summary>
        public event AddPrintedInformationToPrintedTrackingCompletedEventHandler AddPrintedInformationToPrintedTrackingCompleted {
            add {
                AddPrintedInformationToPrintedTrackingCompletedEventHandler current = this.jj;
                AddPrintedInformationToPrintedTrackingCompletedEventHandler original;
                do {
                    original = current;
                    // The new list is derived from original. On each pass, current already equals
                    // original before the exchange, so either could be used here.
                    AddPrintedInformationToPrintedTrackingCompletedEventHandler updated = ((AddPrintedInformationToPrintedTrackingCompletedEventHandler)(System.Delegate.Combine(original, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.jj, updated, original);
                } while (current != original);
            }
            remove {
                AddPrintedInformationToPrintedTrackingCompletedEventHandler current = this.jj;
                AddPrintedInformationToPrintedTrackingCompletedEventHandler original;
                do {
                    original = current;
                    // [P, Q] minus Q stores [P]; removing P afterward stores null, and a later +=
                    // R starts a fresh list [R].
                    AddPrintedInformationToPrintedTrackingCompletedEventHandler updated = ((AddPrintedInformationToPrintedTrackingCompletedEventHandler)(System.Delegate.Remove(original, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.jj, updated, original);
                } while (current != original);
            }
        }
        
        public event GetDocumentThumbnailCompletedEventHandler GetDocumentThumbnailCompleted {
            add {
                GetDocumentThumbnailCompletedEventHandler current = this.jk;
                GetDocumentThumbnailCompletedEventHandler original;
                do {
                    original = current;
                    // Combine with a null value returns original, so the swap rewrites the current
                    // list and the accessor returns after one pass.
                    GetDocumentThumbnailCompletedEventHandler updated = ((GetDocumentThumbnailCompletedEventHandler)(System.Delegate.Combine(original, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.jk, updated, original);
                } while (current != original);
            }
            remove {
                GetDocumentThumbnailCompletedEventHandler current = this.jk;
                GetDocumentThumbnailCompletedEventHandler original;
                do {
                    original = current;
                    // A value that only partly overlaps, such as [B, D] removed from [A, B, C, D],
                    // matches nothing, because the removed list must be a contiguous run.
                    GetDocumentThumbnailCompletedEventHandler updated = ((GetDocumentThumbnailCompletedEventHandler)(System.Delegate.Remove(original, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.jk, updated, original);
                } while (current != original);
            }
        }
        
        public event getpapersCompletedEventHandler getpapersCompleted {
            add {
                getpapersCompletedEventHandler current = this.jl;
                getpapersCompletedEventHandler original;
                do {
                    original = current;
                    // Starting from a null field with value G, Combine gives G, and the swap
                    // stores it if no other thread wrote the field meanwhile.
                    getpapersCompletedEventHandler updated = ((getpapersCompletedEventHandler)(System.Delegate.Combine(original, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.jl, updated, original);
                } while (current != original);
            }
            remove {
                getpapersCompletedEventHandler current = this.jl;
                getpapersCompletedEventHandler original;
                do {
                    original = current;
                    // If G is removed from [G] while another thread adds H, the end state is [H]
                    // whichever swap lands first.
                    getpapersCompletedEventHandler updated = ((getpapersCompletedEventHandler)(System.Delegate.Remove(original, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.jl, updated, original);
                } while (current != original);
            }
        }
        
        public event getprintedsidesCompletedEventHandler getprintedsidesCompleted {
            add {
                getprintedsidesCompletedEventHandler current = this.jm;
                getprintedsidesCompletedEventHandler original;
                do {
                    original = current;
                    // With two handlers attached, [A, B] plus C stores [A, B, C], and the new
                    // handler runs last when the list is invoked.
                    getprintedsidesCompletedEventHandler updated = ((getprintedsidesCompletedEventHandler)(System.Delegate.Combine(original, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.jm, updated, original);
                } while (current != original);
            }
            remove {
                getprintedsidesCompletedEventHandler current = this.jm;
                getprintedsidesCompletedEventHandler original;
                do {
                    original = current;
                    // Removing a handler that appears once, [A, B, C] minus B, stores [A, C] and
                    // keeps the remaining order.
                    getprintedsidesCompletedEventHandler updated = ((getprintedsidesCompletedEventHandler)(System.Delegate.Remove(original, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.jm, updated, original);
                } while (current != original);
            }
        }
    }
}
