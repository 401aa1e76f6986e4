/*
 * Declares twenty-four public events on the SOAP client proxy class main, each keeping its
 * subscribers in a delegate field of its own, cz through dx. Every add and remove accessor runs
 * the same lock-free loop. It reads the field, builds a new invocation list with Delegate.Combine
 * or Delegate.Remove, and publishes it with Interlocked.CompareExchange. If another thread changed
 * the field in between, it retries. Delegates are immutable, so subscribing or unsubscribing never
 * alters a list another thread already holds; it only swaps the field to a new one. No accessor
 * takes a lock or depends on another, so calls may come from any thread in any order.
 */
using System;
using System.Web.Services;
using System.Xml.Serialization;

namespace IxveNix {
    public partial class main : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Subscribers to DocumentGetDocumentEventActionsCompleted are kept in cz. Add and remove
        /// both swap that field atomically, so concurrent subscriptions from several threads lose
        /// no handler.
        /// </summary>
        public event DocumentGetDocumentEventActionsCompletedEventHandler DocumentGetDocumentEventActionsCompleted {
            add {
                // expected is the snapshot the new list is built from, and current is what the
                // field held at the moment of the exchange. The loop ends only when the two are
                // the same reference, which means the exchange really wrote.
                DocumentGetDocumentEventActionsCompletedEventHandler expected;
                DocumentGetDocumentEventActionsCompletedEventHandler current;
                // Plain read used as a first guess. If it is already stale, the exchange below
                // fails and returns the fresher value, which becomes the next pass's starting
                // point.
                current = cz;
                // The casts to object in the loop test force a reference comparison. The delegate
                // == operator compares invocation lists, so an equal but distinct delegate placed
                // by another thread would end the loop even though the exchange wrote nothing.
                do {
                    expected = current;
                    // Combine returns a new delegate whose list is expected followed by value.
                    // When expected is null the result is value itself, and when value is null it
                    // is expected unchanged. The cast is needed because Combine is typed as
                    // Delegate.
                    DocumentGetDocumentEventActionsCompletedEventHandler updated = ((DocumentGetDocumentEventActionsCompletedEventHandler)(System.Delegate.Combine(expected, value)));
                    // Writes updated into cz only if cz still holds expected, and returns what cz
                    // held before the call. Worked case: threads A and B both read null. A swaps
                    // in hA, gets null back and stops. B's exchange finds hA instead of null,
                    // writes nothing and returns hA, so B rebuilds hA+hB and tries again.
                    current = System.Threading.Interlocked.CompareExchange(ref cz, updated, expected);
                } while ((object)current != (object)expected);
            }
            // Unsubscribes through the same retry loop as add, with Delegate.Remove in place of
            // Combine.
            remove {
                DocumentGetDocumentEventActionsCompletedEventHandler expected;
                DocumentGetDocumentEventActionsCompletedEventHandler current;
                current = cz;
                do {
                    expected = current;
                    // Remove drops the last occurrence of value from expected. If value was never
                    // added, or is null, the result is expected itself. The exchange then writes
                    // back the same reference and the loop ends after one pass. Removing the only
                    // handler yields null, which leaves cz empty.
                    DocumentGetDocumentEventActionsCompletedEventHandler updated = ((DocumentGetDocumentEventActionsCompletedEventHandler)(System.Delegate.Remove(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref cz, updated, expected);
                } while ((object)current != (object)expected);
            }
        }
        
        /// <summary>
        /// DocumentGetEditorURLCompleted keeps its handlers in da. The accessors touch da only
        /// through the initial read and the ref passed to CompareExchange.
        /// </summary>
        public event DocumentGetEditorURLCompletedEventHandler DocumentGetEditorURLCompleted {
            add {
                DocumentGetEditorURLCompletedEventHandler expected;
                DocumentGetEditorURLCompletedEventHandler current;
                current = da;
                do {
                    expected = current;
                    // Adding the same handler twice is allowed. The list then holds two entries,
                    // and invoking it calls that handler twice.
                    DocumentGetEditorURLCompletedEventHandler updated = ((DocumentGetEditorURLCompletedEventHandler)(System.Delegate.Combine(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref da, updated, expected);
                } while ((object)current != (object)expected);
            }
            remove {
                DocumentGetEditorURLCompletedEventHandler expected;
                DocumentGetEditorURLCompletedEventHandler current;
                current = da;
                do {
                    expected = current;
                    // Each remove call takes out one entry. A handler added twice stays subscribed
                    // once after a single removal.
                    DocumentGetEditorURLCompletedEventHandler updated = ((DocumentGetEditorURLCompletedEventHandler)(System.Delegate.Remove(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref da, updated, expected);
                } while ((object)current != (object)expected);
            }
        }
        
        /// <summary>
        /// DocumentGetFoldingViewerURLCompleted stores its handlers in db. A thread that has
        /// already copied db in order to invoke it keeps calling that old list, even if an accessor
        /// swaps in a new one meanwhile, because the old delegate is never modified.
        /// </summary>
        public event DocumentGetFoldingViewerURLCompletedEventHandler DocumentGetFoldingViewerURLCompleted {
            add {
                DocumentGetFoldingViewerURLCompletedEventHandler expected;
                DocumentGetFoldingViewerURLCompletedEventHandler current;
                current = db;
                do {
                    expected = current;
                    DocumentGetFoldingViewerURLCompletedEventHandler updated = ((DocumentGetFoldingViewerURLCompletedEventHandler)(System.Delegate.Combine(expected, value)));
                    // Under contention the loop retries at once without backing off. Each failed
                    // pass discards the list that Combine just built.
                    current = System.Threading.Interlocked.CompareExchange(ref db, updated, expected);
                } while ((object)current != (object)expected);
            }
            remove {
                DocumentGetFoldingViewerURLCompletedEventHandler expected;
                DocumentGetFoldingViewerURLCompletedEventHandler current;
                current = db;
                do {
                    expected = current;
                    // When value is itself multicast, Remove looks for its whole invocation list
                    // as one contiguous run inside expected. If that run is not found, nothing is
                    // removed.
                    DocumentGetFoldingViewerURLCompletedEventHandler updated = ((DocumentGetFoldingViewerURLCompletedEventHandler)(System.Delegate.Remove(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref db, updated, expected);
                } while ((object)current != (object)expected);
            }
        }
        
        /// <summary>
        /// DocumentGetHTMLEditorURLCompleted keeps its subscribers in dc, updated by the same
        /// compare-exchange loop every event here uses.
        /// </summary>
        public event DocumentGetHTMLEditorURLCompletedEventHandler DocumentGetHTMLEditorURLCompleted {
            add {
                DocumentGetHTMLEditorURLCompletedEventHandler expected;
                DocumentGetHTMLEditorURLCompletedEventHandler current;
                current = dc;
                do {
                    expected = current;
                    DocumentGetHTMLEditorURLCompletedEventHandler updated = ((DocumentGetHTMLEditorURLCompletedEventHandler)(System.Delegate.Combine(expected, value)));
                    // The generic CompareExchange applies because the handler type is a reference
                    // type. Its atomic check compares references, not delegate contents.
                    current = System.Threading.Interlocked.CompareExchange(ref dc, updated, expected);
                } while ((object)current != (object)expected);
            }
            remove {
                DocumentGetHTMLEditorURLCompletedEventHandler expected;
                DocumentGetHTMLEditorURLCompletedEventHandler current;
                current = dc;
                do {
                    expected = current;
                    DocumentGetHTMLEditorURLCompletedEventHandler updated = ((DocumentGetHTMLEditorURLCompletedEventHandler)(System.Delegate.Remove(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref dc, updated, expected);
                } while ((object)current != (object)expected);
            }
        }
        
        /// <summary>
        /// DocumentGetHTMLFoldingViewerURLCompleted is backed by dd. With explicit accessors the
        /// event name cannot be invoked even inside the class, so raising it means reading dd
        /// directly and checking it for null.
        /// </summary>
        public event DocumentGetHTMLFoldingViewerURLCompletedEventHandler DocumentGetHTMLFoldingViewerURLCompleted {
            add {
                DocumentGetHTMLFoldingViewerURLCompletedEventHandler expected;
                DocumentGetHTMLFoldingViewerURLCompletedEventHandler current;
                current = dd;
                do {
                    expected = current;
                    // Combine appends at the end, so handlers run in the order they were added,
                    // and the newest subscriber is called last.
                    DocumentGetHTMLFoldingViewerURLCompletedEventHandler updated = ((DocumentGetHTMLFoldingViewerURLCompletedEventHandler)(System.Delegate.Combine(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref dd, updated, expected);
                } while ((object)current != (object)expected);
            }
            remove {
                DocumentGetHTMLFoldingViewerURLCompletedEventHandler expected;
                DocumentGetHTMLFoldingViewerURLCompletedEventHandler current;
                current = dd;
                do {
                    expected = current;
                    DocumentGetHTMLFoldingViewerURLCompletedEventHandler updated = ((DocumentGetHTMLFoldingViewerURLCompletedEventHandler)(System.Delegate.Remove(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref dd, updated, expected);
                } while ((object)current != (object)expected);
            }
        }
        
        /// <summary>
        /// DocumentGetHTMLPreloadCompleted uses de. Worked race: de holds h1. Thread A removes h1
        /// and builds null, while thread B adds h2 and builds h1+h2. If B's exchange lands first,
        /// A's exchange fails and returns h1+h2, and A's retry removes h1 to leave h2.
        /// </summary>
        public event DocumentGetHTMLPreloadCompletedEventHandler DocumentGetHTMLPreloadCompleted {
            add {
                DocumentGetHTMLPreloadCompletedEventHandler expected;
                DocumentGetHTMLPreloadCompletedEventHandler current;
                current = de;
                do {
                    expected = current;
                    DocumentGetHTMLPreloadCompletedEventHandler updated = ((DocumentGetHTMLPreloadCompletedEventHandler)(System.Delegate.Combine(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref de, updated, expected);
                } while ((object)current != (object)expected);
            }
            remove {
                DocumentGetHTMLPreloadCompletedEventHandler expected;
                DocumentGetHTMLPreloadCompletedEventHandler current;
                current = de;
                do {
                    expected = current;
                    DocumentGetHTMLPreloadCompletedEventHandler updated = ((DocumentGetHTMLPreloadCompletedEventHandler)(System.Delegate.Remove(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref de, updated, expected);
                } while ((object)current != (object)expected);
            }
        }
        
        /// <summary>
        /// DocumentGetHTMLPreloadURLCompleted uses df.
        /// </summary>
        public event DocumentGetHTMLPreloadURLCompletedEventHandler DocumentGetHTMLPreloadURLCompleted {
            add {
                DocumentGetHTMLPreloadURLCompletedEventHandler expected;
                DocumentGetHTMLPreloadURLCompletedEventHandler current;
                current = df;
                do {
                    expected = current;
                    DocumentGetHTMLPreloadURLCompletedEventHandler updated = ((DocumentGetHTMLPreloadURLCompletedEventHandler)(System.Delegate.Combine(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref df, updated, expected);
                } while ((object)current != (object)expected);
            }
            remove {
                DocumentGetHTMLPreloadURLCompletedEventHandler expected;
                DocumentGetHTMLPreloadURLCompletedEventHandler current;
                current = df;
                do {
                    expected = current;
                    // Remove matches by delegate equality, meaning same target and same method. A
                    // newly created delegate over the same instance method therefore unsubscribes
                    // the earlier one.
                    DocumentGetHTMLPreloadURLCompletedEventHandler updated = ((DocumentGetHTMLPreloadURLCompletedEventHandler)(System.Delegate.Remove(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref df, updated, expected);
                } while ((object)current != (object)expected);
            }
        }
        
        /// <summary>
        /// DocumentGetHTMLThreeDModelViewerURLCompleted uses dg. The loop is lock-free: an exchange
        /// fails only because another thread's exchange succeeded, so some caller always makes
        /// progress.
        /// </summary>
        public event DocumentGetHTMLThreeDModelViewerURLCompletedEventHandler DocumentGetHTMLThreeDModelViewerURLCompleted {
            add {
                DocumentGetHTMLThreeDModelViewerURLCompletedEventHandler expected;
                DocumentGetHTMLThreeDModelViewerURLCompletedEventHandler current;
                current = dg;
                do {
                    expected = current;
                    DocumentGetHTMLThreeDModelViewerURLCompletedEventHandler updated = ((DocumentGetHTMLThreeDModelViewerURLCompletedEventHandler)(System.Delegate.Combine(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref dg, updated, expected);
                } while ((object)current != (object)expected);
            }
            remove {
                DocumentGetHTMLThreeDModelViewerURLCompletedEventHandler expected;
                DocumentGetHTMLThreeDModelViewerURLCompletedEventHandler current;
                current = dg;
                do {
                    expected = current;
                    DocumentGetHTMLThreeDModelViewerURLCompletedEventHandler updated = ((DocumentGetHTMLThreeDModelViewerURLCompletedEventHandler)(System.Delegate.Remove(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref dg, updated, expected);
                } while ((object)current != (object)expected);
            }
        }
        
        /// <summary>
        /// DocumentGetInfoCompleted uses dh. While a handler is subscribed, dh keeps its target
        /// object reachable for as long as this instance is.
        /// </summary>
        public event DocumentGetInfoCompletedEventHandler DocumentGetInfoCompleted {
            add {
                DocumentGetInfoCompletedEventHandler expected;
                DocumentGetInfoCompletedEventHandler current;
                current = dh;
                do {
                    expected = current;
                    DocumentGetInfoCompletedEventHandler updated = ((DocumentGetInfoCompletedEventHandler)(System.Delegate.Combine(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref dh, updated, expected);
                } while ((object)current != (object)expected);
            }
            remove {
                DocumentGetInfoCompletedEventHandler expected;
                DocumentGetInfoCompletedEventHandler current;
                current = dh;
                do {
                    expected = current;
                    DocumentGetInfoCompletedEventHandler updated = ((DocumentGetInfoCompletedEventHandler)(System.Delegate.Remove(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref dh, updated, expected);
                } while ((object)current != (object)expected);
            }
        }
        
        /// <summary>
        /// DocumentGetIpadXMLCompleted uses di. expected and current are declared outside the loop
        /// because the loop test reads them after the body ends.
        /// </summary>
        public event DocumentGetIpadXMLCompletedEventHandler DocumentGetIpadXMLCompleted {
            add {
                DocumentGetIpadXMLCompletedEventHandler expected;
                DocumentGetIpadXMLCompletedEventHandler current;
                current = di;
                do {
                    // updated is recomputed on every pass from the latest snapshot, so a retry
                    // never publishes a list built from stale contents.
                    expected = current;
                    DocumentGetIpadXMLCompletedEventHandler updated = ((DocumentGetIpadXMLCompletedEventHandler)(System.Delegate.Combine(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref di, updated, expected);
                } while ((object)current != (object)expected);
            }
            remove {
                DocumentGetIpadXMLCompletedEventHandler expected;
                DocumentGetIpadXMLCompletedEventHandler current;
                current = di;
                do {
                    expected = current;
                    DocumentGetIpadXMLCompletedEventHandler updated = ((DocumentGetIpadXMLCompletedEventHandler)(System.Delegate.Remove(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref di, updated, expected);
                } while ((object)current != (object)expected);
            }
        }
        
        /// <summary>
        /// DocumentGetPlacedAdsAndEditCompleted uses dj. Removing a handler does not stop an
        /// invocation that has already copied dj, so a handler can still run once just after it is
        /// unsubscribed.
        /// </summary>
        public event DocumentGetPlacedAdsAndEditCompletedEventHandler DocumentGetPlacedAdsAndEditCompleted {
            add {
                DocumentGetPlacedAdsAndEditCompletedEventHandler expected;
                DocumentGetPlacedAdsAndEditCompletedEventHandler current;
                current = dj;
                do {
                    expected = current;
                    DocumentGetPlacedAdsAndEditCompletedEventHandler updated = ((DocumentGetPlacedAdsAndEditCompletedEventHandler)(System.Delegate.Combine(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref dj, updated, expected);
                } while ((object)current != (object)expected);
            }
            remove {
                DocumentGetPlacedAdsAndEditCompletedEventHandler expected;
                DocumentGetPlacedAdsAndEditCompletedEventHandler current;
                current = dj;
                do {
                    expected = current;
                    DocumentGetPlacedAdsAndEditCompletedEventHandler updated = ((DocumentGetPlacedAdsAndEditCompletedEventHandler)(System.Delegate.Remove(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref dj, updated, expected);
                } while ((object)current != (object)expected);
            }
        }
        
        /// <summary>
        /// DocumentGetPreflightResultsCompleted uses dk. Subscribing null is harmless, since
        /// Combine returns the current list and the loop exits after one exchange.
        /// </summary>
        public event DocumentGetPreflightResultsCompletedEventHandler DocumentGetPreflightResultsCompleted {
            add {
                DocumentGetPreflightResultsCompletedEventHandler expected;
                DocumentGetPreflightResultsCompletedEventHandler current;
                current = dk;
                do {
                    expected = current;
                    DocumentGetPreflightResultsCompletedEventHandler updated = ((DocumentGetPreflightResultsCompletedEventHandler)(System.Delegate.Combine(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref dk, updated, expected);
                } while ((object)current != (object)expected);
            }
            remove {
                DocumentGetPreflightResultsCompletedEventHandler expected;
                DocumentGetPreflightResultsCompletedEventHandler current;
                current = dk;
                do {
                    expected = current;
                    DocumentGetPreflightResultsCompletedEventHandler updated = ((DocumentGetPreflightResultsCompletedEventHandler)(System.Delegate.Remove(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref dk, updated, expected);
                } while ((object)current != (object)expected);
            }
        }
        
        /// <summary>
        /// DocumentGetThreeDModelViewerURLCompleted uses dl.
        /// </summary>
        public event DocumentGetThreeDModelViewerURLCompletedEventHandler DocumentGetThreeDModelViewerURLCompleted {
            add {
                DocumentGetThreeDModelViewerURLCompletedEventHandler expected;
                DocumentGetThreeDModelViewerURLCompletedEventHandler current;
                current = dl;
                do {
                    expected = current;
                    DocumentGetThreeDModelViewerURLCompletedEventHandler updated = ((DocumentGetThreeDModelViewerURLCompletedEventHandler)(System.Delegate.Combine(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref dl, updated, expected);
                } while ((object)current != (object)expected);
            }
            remove {
                DocumentGetThreeDModelViewerURLCompletedEventHandler expected;
                DocumentGetThreeDModelViewerURLCompletedEventHandler current;
                current = dl;
                do {
                    expected = current;
                    // Worked case for Remove: with the list h1+h2+h1, removing h1 takes the last
                    // occurrence and leaves h1+h2.
                    DocumentGetThreeDModelViewerURLCompletedEventHandler updated = ((DocumentGetThreeDModelViewerURLCompletedEventHandler)(System.Delegate.Remove(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref dl, updated, expected);
                } while ((object)current != (object)expected);
            }
        }
        
        /// <summary>
        /// DocumentGetUsedAssetsCompleted uses dm. Combine and Remove copy the invocation list, so
        /// each subscribe or unsubscribe costs time in proportion to the number of handlers already
        /// present.
        /// </summary>
        public event DocumentGetUsedAssetsCompletedEventHandler DocumentGetUsedAssetsCompleted {
            add {
                DocumentGetUsedAssetsCompletedEventHandler expected;
                DocumentGetUsedAssetsCompletedEventHandler current;
                current = dm;
                do {
                    expected = current;
                    DocumentGetUsedAssetsCompletedEventHandler updated = ((DocumentGetUsedAssetsCompletedEventHandler)(System.Delegate.Combine(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref dm, updated, expected);
                } while ((object)current != (object)expected);
            }
            remove {
                DocumentGetUsedAssetsCompletedEventHandler expected;
                DocumentGetUsedAssetsCompletedEventHandler current;
                current = dm;
                do {
                    expected = current;
                    DocumentGetUsedAssetsCompletedEventHandler updated = ((DocumentGetUsedAssetsCompletedEventHandler)(System.Delegate.Remove(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref dm, updated, expected);
                } while ((object)current != (object)expected);
            }
        }
        
        /// <summary>
        /// DocumentGetVariableDefinitionsCompleted uses dn, with the same add and remove loop.
        /// </summary>
        public event DocumentGetVariableDefinitionsCompletedEventHandler DocumentGetVariableDefinitionsCompleted {
            add {
                DocumentGetVariableDefinitionsCompletedEventHandler expected;
                DocumentGetVariableDefinitionsCompletedEventHandler current;
                current = dn;
                do {
                    expected = current;
                    DocumentGetVariableDefinitionsCompletedEventHandler updated = ((DocumentGetVariableDefinitionsCompletedEventHandler)(System.Delegate.Combine(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref dn, updated, expected);
                } while ((object)current != (object)expected);
            }
            remove {
                DocumentGetVariableDefinitionsCompletedEventHandler expected;
                DocumentGetVariableDefinitionsCompletedEventHandler current;
                current = dn;
                do {
                    expected = current;
                    DocumentGetVariableDefinitionsCompletedEventHandler updated = ((DocumentGetVariableDefinitionsCompletedEventHandler)(System.Delegate.Remove(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref dn, updated, expected);
                } while ((object)current != (object)expected);
            }
        }
        
        /// <summary>
        /// DocumentGetVariableValuesCompleted uses dp. Its add and remove accessors share dp, so a
        /// racing add and remove on this event are ordered by whichever exchange lands first.
        /// </summary>
        public event DocumentGetVariableValuesCompletedEventHandler DocumentGetVariableValuesCompleted {
            add {
                DocumentGetVariableValuesCompletedEventHandler expected;
                DocumentGetVariableValuesCompletedEventHandler current;
                current = dp;
                do {
                    expected = current;
                    DocumentGetVariableValuesCompletedEventHandler updated = ((DocumentGetVariableValuesCompletedEventHandler)(System.Delegate.Combine(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref dp, updated, expected);
                } while ((object)current != (object)expected);
            }
            remove {
                DocumentGetVariableValuesCompletedEventHandler expected;
                DocumentGetVariableValuesCompletedEventHandler current;
                current = dp;
                do {
                    expected = current;
                    DocumentGetVariableValuesCompletedEventHandler updated = ((DocumentGetVariableValuesCompletedEventHandler)(System.Delegate.Remove(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref dp, updated, expected);
                } while ((object)current != (object)expected);
            }
        }
        
        /// <summary>
        /// DocumentSetAnnotationsCompleted uses dq. After the last handler is removed, dq is null
        /// rather than an empty delegate, so code that raises the event must check for null first.
        /// </summary>
        public event DocumentSetAnnotationsCompletedEventHandler DocumentSetAnnotationsCompleted {
            add {
                DocumentSetAnnotationsCompletedEventHandler expected;
                DocumentSetAnnotationsCompletedEventHandler current;
                current = dq;
                do {
                    expected = current;
                    DocumentSetAnnotationsCompletedEventHandler updated = ((DocumentSetAnnotationsCompletedEventHandler)(System.Delegate.Combine(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref dq, updated, expected);
                } while ((object)current != (object)expected);
            }
            remove {
                DocumentSetAnnotationsCompletedEventHandler expected;
                DocumentSetAnnotationsCompletedEventHandler current;
                // The read here is neither volatile nor locked. A stale value costs only one extra
                // pass, because the exchange compares against the field's real value.
                current = dq;
                do {
                    expected = current;
                    DocumentSetAnnotationsCompletedEventHandler updated = ((DocumentSetAnnotationsCompletedEventHandler)(System.Delegate.Remove(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref dq, updated, expected);
                } while ((object)current != (object)expected);
            }
        }
        
        /// <summary>
        /// DocumentSetAssetDirectoriesCompleted uses dr.
        /// </summary>
        public event DocumentSetAssetDirectoriesCompletedEventHandler DocumentSetAssetDirectoriesCompleted {
            add {
                DocumentSetAssetDirectoriesCompletedEventHandler expected;
                DocumentSetAssetDirectoriesCompletedEventHandler current;
                current = dr;
                do {
                    expected = current;
                    DocumentSetAssetDirectoriesCompletedEventHandler updated = ((DocumentSetAssetDirectoriesCompletedEventHandler)(System.Delegate.Combine(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref dr, updated, expected);
                } while ((object)current != (object)expected);
            }
            remove {
                DocumentSetAssetDirectoriesCompletedEventHandler expected;
                DocumentSetAssetDirectoriesCompletedEventHandler current;
                current = dr;
                do {
                    expected = current;
                    DocumentSetAssetDirectoriesCompletedEventHandler updated = ((DocumentSetAssetDirectoriesCompletedEventHandler)(System.Delegate.Remove(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref dr, updated, expected);
                } while ((object)current != (object)expected);
            }
        }
        
        /// <summary>
        /// DocumentSetConstraintsCompleted uses ds. When value is null, Combine and Remove return
        /// expected itself. The loop then writes no new object and ends on its first successful
        /// pass.
        /// </summary>
        public event DocumentSetConstraintsCompletedEventHandler DocumentSetConstraintsCompleted {
            add {
                DocumentSetConstraintsCompletedEventHandler expected;
                DocumentSetConstraintsCompletedEventHandler current;
                current = ds;
                do {
                    expected = current;
                    DocumentSetConstraintsCompletedEventHandler updated = ((DocumentSetConstraintsCompletedEventHandler)(System.Delegate.Combine(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref ds, updated, expected);
                } while ((object)current != (object)expected);
            }
            remove {
                DocumentSetConstraintsCompletedEventHandler expected;
                DocumentSetConstraintsCompletedEventHandler current;
                current = ds;
                do {
                    expected = current;
                    DocumentSetConstraintsCompletedEventHandler updated = ((DocumentSetConstraintsCompletedEventHandler)(System.Delegate.Remove(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref ds, updated, expected);
                } while ((object)current != (object)expected);
            }
        }
        
        /// <summary>
        /// DocumentSetDataSourceCompleted uses dt. Each event has its own field, so contention on
        /// one event never forces retries on another.
        /// </summary>
        public event DocumentSetDataSourceCompletedEventHandler DocumentSetDataSourceCompleted {
            add {
                DocumentSetDataSourceCompletedEventHandler expected;
                DocumentSetDataSourceCompletedEventHandler current;
                current = dt;
                do {
                    expected = current;
                    DocumentSetDataSourceCompletedEventHandler updated = ((DocumentSetDataSourceCompletedEventHandler)(System.Delegate.Combine(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref dt, updated, expected);
                } while ((object)current != (object)expected);
            }
            remove {
                DocumentSetDataSourceCompletedEventHandler expected;
                DocumentSetDataSourceCompletedEventHandler current;
                current = dt;
                do {
                    expected = current;
                    DocumentSetDataSourceCompletedEventHandler updated = ((DocumentSetDataSourceCompletedEventHandler)(System.Delegate.Remove(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref dt, updated, expected);
                } while ((object)current != (object)expected);
            }
        }
        
        /// <summary>
        /// DocumentSetDocumentEventActionsCompleted uses du. Interlocked.CompareExchange acts as a
        /// full memory fence, so other threads that read du afterward see the new list.
        /// </summary>
        public event DocumentSetDocumentEventActionsCompletedEventHandler DocumentSetDocumentEventActionsCompleted {
            add {
                DocumentSetDocumentEventActionsCompletedEventHandler expected;
                DocumentSetDocumentEventActionsCompletedEventHandler current;
                current = du;
                do {
                    expected = current;
                    DocumentSetDocumentEventActionsCompletedEventHandler updated = ((DocumentSetDocumentEventActionsCompletedEventHandler)(System.Delegate.Combine(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref du, updated, expected);
                } while ((object)current != (object)expected);
            }
            remove {
                DocumentSetDocumentEventActionsCompletedEventHandler expected;
                DocumentSetDocumentEventActionsCompletedEventHandler current;
                current = du;
                do {
                    expected = current;
                    DocumentSetDocumentEventActionsCompletedEventHandler updated = ((DocumentSetDocumentEventActionsCompletedEventHandler)(System.Delegate.Remove(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref du, updated, expected);
                } while ((object)current != (object)expected);
            }
        }
        
        /// <summary>
        /// DocumentSetVariableDefinitionsCompleted uses dv, following the same add and remove
        /// pattern.
        /// </summary>
        public event DocumentSetVariableDefinitionsCompletedEventHandler DocumentSetVariableDefinitionsCompleted {
            add {
                DocumentSetVariableDefinitionsCompletedEventHandler expected;
                DocumentSetVariableDefinitionsCompletedEventHandler current;
                current = dv;
                do {
                    expected = current;
                    DocumentSetVariableDefinitionsCompletedEventHandler updated = ((DocumentSetVariableDefinitionsCompletedEventHandler)(System.Delegate.Combine(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref dv, updated, expected);
                } while ((object)current != (object)expected);
            }
            remove {
                DocumentSetVariableDefinitionsCompletedEventHandler expected;
                DocumentSetVariableDefinitionsCompletedEventHandler current;
                current = dv;
                do {
                    expected = current;
                    DocumentSetVariableDefinitionsCompletedEventHandler updated = ((DocumentSetVariableDefinitionsCompletedEventHandler)(System.Delegate.Remove(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref dv, updated, expected);
                } while ((object)current != (object)expected);
            }
        }
        
        /// <summary>
        /// DocumentSetVariableValuesCompleted uses dw. Removing a handler that is not present
        /// throws nothing; it leaves dw as it was.
        /// </summary>
        public event DocumentSetVariableValuesCompletedEventHandler DocumentSetVariableValuesCompleted {
            add {
                DocumentSetVariableValuesCompletedEventHandler expected;
                DocumentSetVariableValuesCompletedEventHandler current;
                current = dw;
                do {
                    expected = current;
                    DocumentSetVariableValuesCompletedEventHandler updated = ((DocumentSetVariableValuesCompletedEventHandler)(System.Delegate.Combine(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref dw, updated, expected);
                } while ((object)current != (object)expected);
            }
            remove {
                DocumentSetVariableValuesCompletedEventHandler expected;
                DocumentSetVariableValuesCompletedEventHandler current;
                current = dw;
                do {
                    expected = current;
                    DocumentSetVariableValuesCompletedEventHandler updated = ((DocumentSetVariableValuesCompletedEventHandler)(System.Delegate.Remove(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref dw, updated, expected);
                } while ((object)current != (object)expected);
            }
        }
        
        /// <summary>
        /// DownloadURLCompleted keeps its handlers in dx. It follows the same compare-exchange loop
        /// as the document events, although its name has no Document prefix.
        /// </summary>
        public event DownloadURLCompletedEventHandler DownloadURLCompleted {
            add {
                DownloadURLCompletedEventHandler expected;
                DownloadURLCompletedEventHandler current;
                current = dx;
                do {
                    expected = current;
                    DownloadURLCompletedEventHandler updated = ((DownloadURLCompletedEventHandler)(System.Delegate.Combine(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref dx, updated, expected);
                } while ((object)current != (object)expected);
            }
            remove {
                DownloadURLCompletedEventHandler expected;
                DownloadURLCompletedEventHandler current;
                current = dx;
                do {
                    expected = current;
                    DownloadURLCompletedEventHandler updated = ((DownloadURLCompletedEventHandler)(System.Delegate.Remove(expected, value)));
                    // If the exchange fails, current carries the list another thread just
                    // published, and the next pass removes value from that list.
                    current = System.Threading.Interlocked.CompareExchange(ref dx, updated, expected);
                } while ((object)current != (object)expected);
            }
        }
    }
}
