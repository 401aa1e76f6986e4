/*
 * Supplies the add and remove accessors for the proxy's Completed events, from the print station
 * licence count through saving the print station culture, so that the stored handler list is
 * updated without locks. Every accessor passes its own backing field, the incoming handler and an
 * add-or-remove flag to the shared ChangeHandler helper. ChangeHandler builds the new list with
 * Delegate.Combine or Delegate.Remove and publishes it with an atomic compare-and-swap, retrying
 * if another thread changed the field in between. As a result, threads can subscribe and
 * unsubscribe at the same time without losing each other's changes.
 */
namespace Printstation {
    /// <remarks/>
    public partial class Printstation : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <summary>
        /// Lock-free read, modify and write of a delegate field. T is constrained only to class, so
        /// each conversion to and from Delegate goes through object; a non-null T that is not a
        /// delegate would make these casts throw InvalidCastException.
        /// </summary>
        private static void ChangeHandler<T>(ref T field, T value, bool add) where T : class {
            // The field is read once here; later passes reuse the value that CompareExchange
            // returns instead of reading the field again.
            T current = field;
            T previous;
            do {
                // The snapshot this pass builds on; the write below succeeds only if the field
                // still holds exactly this reference.
                previous = current;
                // Combine with a null previous yields the new handler itself, and Combine with a
                // null value leaves previous unchanged. Remove takes out the last matching
                // occurrence, returns previous unchanged when the handler is absent, and gives
                // null when the only handler is removed, leaving the event empty.
                global::System.Delegate changed = add
                    ? global::System.Delegate.Combine((global::System.Delegate)(object)previous, (global::System.Delegate)(object)value)
                    : global::System.Delegate.Remove((global::System.Delegate)(object)previous, (global::System.Delegate)(object)value);
                // CompareExchange stores changed only if the field still equals previous and
                // always returns what the field held. Example: the field holds A and B is added,
                // so changed is A+B; if another thread has meanwhile stored C, the call returns C,
                // the loop condition sees C differ from A, and the next pass combines C+B, so
                // neither change is lost.
                current = global::System.Threading.Interlocked.CompareExchange<T>(ref field, (T)(object)changed, previous);
            } while ((object)current != (object)previous);
        }

        /// <remarks/>
        public event GetNumberOfPrintStationLicencesCompletedEventHandler GetNumberOfPrintStationLicencesCompleted {
            // Subscribing merges the handler into this event's backing field through the retrying
            // helper.
            add { ChangeHandler(ref hj, value, true); }
            // Unsubscribing a handler that was never added leaves the field as it was, because
            // Remove returns the list unchanged.
            remove { ChangeHandler(ref hj, value, false); }
        }

        /// <remarks/>
        public event GetPrintStationNameCompletedEventHandler GetPrintStationNameCompleted {
            add { ChangeHandler(ref hk, value, true); }
            remove { ChangeHandler(ref hk, value, false); }
        }

        /// <remarks/>
        public event MovePrintstationCompletedEventHandler MovePrintstationCompleted {
            add { ChangeHandler(ref hl, value, true); }
            remove { ChangeHandler(ref hl, value, false); }
        }

        /// <remarks/>
        public event GetPrintStationsCompletedEventHandler GetPrintStationsCompleted {
            add { ChangeHandler(ref hm, value, true); }
            remove { ChangeHandler(ref hm, value, false); }
        }

        /// <remarks/>
        public event GetPortalsViewCompletedEventHandler GetPortalsViewCompleted {
            add { ChangeHandler(ref hn, value, true); }
            remove { ChangeHandler(ref hn, value, false); }
        }

        /// <remarks/>
        public event GetPrintStationsViewCompletedEventHandler GetPrintStationsViewCompleted {
            add { ChangeHandler(ref ho, value, true); }
            remove { ChangeHandler(ref ho, value, false); }
        }

        /// <remarks/>
        public event GetStatusViewCompletedEventHandler GetStatusViewCompleted {
            add { ChangeHandler(ref hp, value, true); }
            remove { ChangeHandler(ref hp, value, false); }
        }

        /// <remarks/>
        public event GetStataeCompletedEventHandler GetStataeCompleted {
            add { ChangeHandler(ref hq, value, true); }
            remove { ChangeHandler(ref hq, value, false); }
        }

        /// <remarks/>
        public event GetStatusesCompletedEventHandler GetStatusesCompleted {
            add { ChangeHandler(ref hr, value, true); }
            remove { ChangeHandler(ref hr, value, false); }
        }

        /// <remarks/>
        public event AddOrderStatusTrackingCompletedEventHandler AddOrderStatusTrackingCompleted {
            add { ChangeHandler(ref hs, value, true); }
            remove { ChangeHandler(ref hs, value, false); }
        }

        /// <remarks/>
        public event UpdateOrderStatusCompletedEventHandler UpdateOrderStatusCompleted {
            add { ChangeHandler(ref ht, value, true); }
            remove { ChangeHandler(ref ht, value, false); }
        }

        /// <remarks/>
        public event GetOrderStatusEntityCompletedEventHandler GetOrderStatusEntityCompleted {
            add { ChangeHandler(ref hu, value, true); }
            remove { ChangeHandler(ref hu, value, false); }
        }

        /// <remarks/>
        public event GetPortalIDByOrderDetailIDCompletedEventHandler GetPortalIDByOrderDetailIDCompleted {
            add { ChangeHandler(ref hv, value, true); }
            remove { ChangeHandler(ref hv, value, false); }
        }

        /// <remarks/>
        public event GetPortalIDByOrderDetailStatusIDCompletedEventHandler GetPortalIDByOrderDetailStatusIDCompleted {
            add { ChangeHandler(ref hw, value, true); }
            remove { ChangeHandler(ref hw, value, false); }
        }

        /// <remarks/>
        public event TranslateValueCompletedEventHandler TranslateValueCompleted {
            add { ChangeHandler(ref hx, value, true); }
            remove { ChangeHandler(ref hx, value, false); }
        }

        /// <remarks/>
        public event ApplyEmailTemplateAndSendEmailCompletedEventHandler ApplyEmailTemplateAndSendEmailCompleted {
            // Like every event here, this one keeps its handlers in its own field, so changes to
            // one event never interfere with another.
            add { ChangeHandler(ref hy, value, true); }
            remove { ChangeHandler(ref hy, value, false); }
        }

        /// <remarks/>
        public event sendAnEmailCompletedEventHandler sendAnEmailCompleted {
            add { ChangeHandler(ref hz, value, true); }
            remove { ChangeHandler(ref hz, value, false); }
        }

        /// <remarks/>
        public event TranslateStatusEmailMessageCompletedEventHandler TranslateStatusEmailMessageCompleted {
            add { ChangeHandler(ref ia, value, true); }
            remove { ChangeHandler(ref ia, value, false); }
        }

        /// <remarks/>
        public event TranslateStatusEmailSubjectCompletedEventHandler TranslateStatusEmailSubjectCompleted {
            add { ChangeHandler(ref ib, value, true); }
            remove { ChangeHandler(ref ib, value, false); }
        }

        /// <remarks/>
        public event GetFileNameOptionCompletedEventHandler GetFileNameOptionCompleted {
            add { ChangeHandler(ref ic, value, true); }
            remove { ChangeHandler(ref ic, value, false); }
        }

        /// <remarks/>
        public event OrderExistsCompletedEventHandler OrderExistsCompleted {
            // The add and remove accessors must name the same field; otherwise a handler removed
            // here would stay attached to the list it was added to.
            add { ChangeHandler(ref ie, value, true); }
            remove { ChangeHandler(ref ie, value, false); }
        }

        /// <remarks/>
        public event GetUsersEmailCompletedEventHandler GetUsersEmailCompleted {
            add { ChangeHandler(ref ig, value, true); }
            remove { ChangeHandler(ref ig, value, false); }
        }

        /// <remarks/>
        public event StorePrintStationPreferencesCompletedEventHandler StorePrintStationPreferencesCompleted {
            add { ChangeHandler(ref ih, value, true); }
            remove { ChangeHandler(ref ih, value, false); }
        }

        /// <remarks/>
        public event GetPrintStationPreferencesCompletedEventHandler GetPrintStationPreferencesCompleted {
            add { ChangeHandler(ref ii, value, true); }
            remove { ChangeHandler(ref ii, value, false); }
        }

        /// <remarks/>
        public event GetPrintStationCultureCompletedEventHandler GetPrintStationCultureCompleted {
            add { ChangeHandler(ref ij, value, true); }
            remove { ChangeHandler(ref ij, value, false); }
        }

        /// <remarks/>
        public event SavePrintStationCultureCompletedEventHandler SavePrintStationCultureCompleted {
            // As with the other events, the add flag alone decides between Combine and Remove
            // inside ChangeHandler.
            add { ChangeHandler(ref ik, value, true); }
            remove { ChangeHandler(ref ik, value, false); }
        }
    }
}
