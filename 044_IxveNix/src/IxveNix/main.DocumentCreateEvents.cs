/*
 * Declares twenty-five public events on this SoapHttpClientProtocol subclass, each stored in its
 * own delegate field, ca through cy. Every add and remove accessor uses the same lock-free
 * pattern. It snapshots the field, builds a new delegate from that snapshot with Delegate.Combine
 * or Delegate.Remove, and publishes it with Interlocked.CompareExchange. It retries until no other
 * thread has changed the field in between. Concurrent subscribers and unsubscribers therefore
 * never block and never overwrite each other's changes. The events share no state and need no
 * order of calls, since each accessor touches only its own field.
 */
namespace IxveNix {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    public partial class main : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Backed by field ca. This first event shows the pattern that every later event repeats on
        /// its own field.
        /// </summary>
        public event DataSourceSpreadsheetGetXMLCompletedEventHandler DataSourceSpreadsheetGetXMLCompleted {
            // Adding a handler that is already subscribed stores it a second time, so it then runs
            // twice per invocation.
            add {
                // One read before the loop is enough, because each retry reuses the value that
                // CompareExchange hands back instead of reading the field again.
                DataSourceSpreadsheetGetXMLCompletedEventHandler current = ca, previous;
                do {
                    // previous is the exact reference the new delegate is built from. The swap
                    // succeeds only if the field still holds this same reference.
                    previous = current;
                    // Combine returns a new delegate and leaves previous intact, so anyone holding
                    // the old list keeps a stable set. Combine(null, value) yields value and
                    // Combine(previous, null) yields previous, so subscribing null writes back the
                    // same reference and changes nothing. The cast is needed because Combine
                    // returns Delegate.
                    current = System.Threading.Interlocked.CompareExchange(ref ca, (DataSourceSpreadsheetGetXMLCompletedEventHandler)Delegate.Combine(previous, value), previous);
                } while ((object)current != (object)previous);
            }
            // Unsubscribing runs the same retry loop, with Delegate.Remove in place of Combine.
            remove {
                DataSourceSpreadsheetGetXMLCompletedEventHandler current = ca, previous;
                do {
                    previous = current;
                    // Remove drops the last occurrence of value, so after adding A twice a single
                    // removal leaves one A. Removing an absent handler, or null, returns previous
                    // unchanged. Removing the only handler returns null and empties the field.
                    current = System.Threading.Interlocked.CompareExchange(ref ca, (DataSourceSpreadsheetGetXMLCompletedEventHandler)Delegate.Remove(previous, value), previous);
                } while ((object)current != (object)previous);
            }
        }
        
        /// <summary>
        /// Backed by field cb. Worked race: the field holds [A], and two threads adding B and C
        /// both snapshot [A]. The first swap stores [A,B]. The second finds [A,B] rather than [A],
        /// receives it from CompareExchange, recomputes [A,B,C] on the next pass and succeeds.
        /// </summary>
        public event DocumentCopyAnnotationsCompletedEventHandler DocumentCopyAnnotationsCompleted {
            add {
                DocumentCopyAnnotationsCompletedEventHandler current = cb, previous;
                do {
                    previous = current;
                    // The loop test after this call casts both sides to object to compare
                    // references. Delegate equality compares invocation lists by content, so it
                    // could report a match even though the swap did not happen.
                    current = System.Threading.Interlocked.CompareExchange(ref cb, (DocumentCopyAnnotationsCompletedEventHandler)Delegate.Combine(previous, value), previous);
                } while ((object)current != (object)previous);
            }
            // Removal has no failure path. If the handler is not subscribed, the computed value
            // equals previous, the swap writes that same reference back, and the loop ends after
            // one pass.
            remove {
                DocumentCopyAnnotationsCompletedEventHandler current = cb, previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref cb, (DocumentCopyAnnotationsCompletedEventHandler)Delegate.Remove(previous, value), previous);
                } while ((object)current != (object)previous);
            }
        }
        
        /// <summary>
        /// Backed by field cc. The loop repeats only when another thread changed the field between
        /// the read and the swap, so every retry means some other subscription call has already
        /// completed.
        /// </summary>
        public event DocumentCopyDocumentEventActionsCompletedEventHandler DocumentCopyDocumentEventActionsCompleted {
            add {
                DocumentCopyDocumentEventActionsCompletedEventHandler current = cc, previous;
                do {
                    previous = current;
                    // Handlers run in the order they were combined, because Combine appends
                    // value's invocation list after previous.
                    current = System.Threading.Interlocked.CompareExchange(ref cc, (DocumentCopyDocumentEventActionsCompletedEventHandler)Delegate.Combine(previous, value), previous);
                } while ((object)current != (object)previous);
            }
            // A remove racing with an add on this field is settled by the swap. Whichever call
            // loses recomputes from the winner's result, so neither change is lost.
            remove {
                DocumentCopyDocumentEventActionsCompletedEventHandler current = cc, previous;
                do {
                    previous = current;
                    // Example: with [A,B,A] stored, removing A gives [A,B]. Removing B then gives
                    // [A], and removing A gives null.
                    current = System.Threading.Interlocked.CompareExchange(ref cc, (DocumentCopyDocumentEventActionsCompletedEventHandler)Delegate.Remove(previous, value), previous);
                } while ((object)current != (object)previous);
            }
        }
        
        /// <summary>
        /// Backed by field cd, with the same add and remove pattern.
        /// </summary>
        public event DocumentCopyVariableDefinitionsCompletedEventHandler DocumentCopyVariableDefinitionsCompleted {
            add {
                DocumentCopyVariableDefinitionsCompletedEventHandler current = cd, previous;
                do {
                    previous = current;
                    // If value is itself multicast, such as [X,Y], Combine appends both entries,
                    // so [A] becomes [A,X,Y].
                    current = System.Threading.Interlocked.CompareExchange(ref cd, (DocumentCopyVariableDefinitionsCompletedEventHandler)Delegate.Combine(previous, value), previous);
                } while ((object)current != (object)previous);
            }
            remove {
                DocumentCopyVariableDefinitionsCompletedEventHandler current = cd, previous;
                do {
                    previous = current;
                    // Removing [X,Y] matches only when X and Y appear together and in that order.
                    // From [A,X,Y] this yields [A], while from [X,A,Y] the list comes back
                    // unchanged.
                    current = System.Threading.Interlocked.CompareExchange(ref cd, (DocumentCopyVariableDefinitionsCompletedEventHandler)Delegate.Remove(previous, value), previous);
                } while ((object)current != (object)previous);
            }
        }
        
        /// <summary>
        /// Backed by field ce.
        /// </summary>
        public event DocumentCreateFromBlankDocTemplateCompletedEventHandler DocumentCreateFromBlankDocTemplateCompleted {
            add {
                DocumentCreateFromBlankDocTemplateCompletedEventHandler current = ce, previous;
                do {
                    previous = current;
                    // CompareExchange returns the value the field held before the call, whether or
                    // not it wrote. Comparing that value with previous is how the loop tells which
                    // case happened.
                    current = System.Threading.Interlocked.CompareExchange(ref ce, (DocumentCreateFromBlankDocTemplateCompletedEventHandler)Delegate.Combine(previous, value), previous);
                } while ((object)current != (object)previous);
            }
            remove {
                DocumentCreateFromBlankDocTemplateCompletedEventHandler current = ce, previous;
                do {
                    previous = current;
                    // Remove matches by delegate equality, meaning the same method on the same
                    // target object. The same instance method bound to a different object of the
                    // same class is not removed.
                    current = System.Threading.Interlocked.CompareExchange(ref ce, (DocumentCreateFromBlankDocTemplateCompletedEventHandler)Delegate.Remove(previous, value), previous);
                } while ((object)current != (object)previous);
            }
        }
        
        /// <summary>
        /// Backed by field cf.
        /// </summary>
        public event DocumentCreateFromChiliPackageCompletedEventHandler DocumentCreateFromChiliPackageCompleted {
            add {
                DocumentCreateFromChiliPackageCompletedEventHandler current = cf, previous;
                do {
                    previous = current;
                    // Under heavy contention one caller may loop several times. Each pass does
                    // only one combine and one atomic swap and never waits on another thread.
                    current = System.Threading.Interlocked.CompareExchange(ref cf, (DocumentCreateFromChiliPackageCompletedEventHandler)Delegate.Combine(previous, value), previous);
                } while ((object)current != (object)previous);
            }
            remove {
                DocumentCreateFromChiliPackageCompletedEventHandler current = cf, previous;
                do {
                    previous = current;
                    // If the swap fails, the delegate just built from the stale snapshot is
                    // discarded and a new one is computed from the newer value.
                    current = System.Threading.Interlocked.CompareExchange(ref cf, (DocumentCreateFromChiliPackageCompletedEventHandler)Delegate.Remove(previous, value), previous);
                } while ((object)current != (object)previous);
            }
        }
        
        /// <summary>
        /// Backed by field cg.
        /// </summary>
        public event DocumentCreateFromODTCompletedEventHandler DocumentCreateFromODTCompleted {
            add {
                DocumentCreateFromODTCompletedEventHandler current = cg, previous;
                do {
                    previous = current;
                    // The initial read of the field is plain, but a stale snapshot costs at most
                    // an extra pass. The swap compares against the field's actual current value,
                    // fails, and returns that value for the retry.
                    current = System.Threading.Interlocked.CompareExchange(ref cg, (DocumentCreateFromODTCompletedEventHandler)Delegate.Combine(previous, value), previous);
                } while ((object)current != (object)previous);
            }
            remove {
                DocumentCreateFromODTCompletedEventHandler current = cg, previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref cg, (DocumentCreateFromODTCompletedEventHandler)Delegate.Remove(previous, value), previous);
                } while ((object)current != (object)previous);
            }
        }
        
        /// <summary>
        /// Backed by field ch.
        /// </summary>
        public event DocumentCreateFromPDFCompletedEventHandler DocumentCreateFromPDFCompleted {
            add {
                DocumentCreateFromPDFCompletedEventHandler current = ch, previous;
                do {
                    previous = current;
                    // Combine throws for mismatched delegate types. That cannot happen here,
                    // because value and previous share this event's handler type.
                    current = System.Threading.Interlocked.CompareExchange(ref ch, (DocumentCreateFromPDFCompletedEventHandler)Delegate.Combine(previous, value), previous);
                } while ((object)current != (object)previous);
            }
            remove {
                DocumentCreateFromPDFCompletedEventHandler current = ch, previous;
                do {
                    previous = current;
                    // A removal that changes nothing still performs one swap, which succeeds
                    // unless another thread has written to the field meanwhile.
                    current = System.Threading.Interlocked.CompareExchange(ref ch, (DocumentCreateFromPDFCompletedEventHandler)Delegate.Remove(previous, value), previous);
                } while ((object)current != (object)previous);
            }
        }
        
        /// <summary>
        /// Backed by field ci.
        /// </summary>
        public event DocumentCreateHTMLCompletedEventHandler DocumentCreateHTMLCompleted {
            add {
                DocumentCreateHTMLCompletedEventHandler current = ci, previous;
                do {
                    previous = current;
                    // Subscribing the same handler from two threads at once stores it twice,
                    // because both combines survive the race.
                    current = System.Threading.Interlocked.CompareExchange(ref ci, (DocumentCreateHTMLCompletedEventHandler)Delegate.Combine(previous, value), previous);
                } while ((object)current != (object)previous);
            }
            remove {
                DocumentCreateHTMLCompletedEventHandler current = ci, previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref ci, (DocumentCreateHTMLCompletedEventHandler)Delegate.Remove(previous, value), previous);
                } while ((object)current != (object)previous);
            }
        }
        
        /// <summary>
        /// Backed by field cj, using the same lock-free accessors.
        /// </summary>
        public event DocumentCreateIDMLCompletedEventHandler DocumentCreateIDMLCompleted {
            add {
                DocumentCreateIDMLCompletedEventHandler current = cj, previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref cj, (DocumentCreateIDMLCompletedEventHandler)Delegate.Combine(previous, value), previous);
                } while ((object)current != (object)previous);
            }
            remove {
                DocumentCreateIDMLCompletedEventHandler current = cj, previous;
                do {
                    previous = current;
                    // Removing one entry from a two-handler list returns the remaining single
                    // handler rather than a one-item multicast wrapper.
                    current = System.Threading.Interlocked.CompareExchange(ref cj, (DocumentCreateIDMLCompletedEventHandler)Delegate.Remove(previous, value), previous);
                } while ((object)current != (object)previous);
            }
        }
        
        /// <summary>
        /// Backed by field ck.
        /// </summary>
        public event DocumentCreateImagesCompletedEventHandler DocumentCreateImagesCompleted {
            add {
                DocumentCreateImagesCompletedEventHandler current = ck, previous;
                do {
                    previous = current;
                    // The field changes only through this swap, so a handler is never half-added:
                    // the field holds either the old list or the fully combined one.
                    current = System.Threading.Interlocked.CompareExchange(ref ck, (DocumentCreateImagesCompletedEventHandler)Delegate.Combine(previous, value), previous);
                } while ((object)current != (object)previous);
            }
            remove {
                DocumentCreateImagesCompletedEventHandler current = ck, previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref ck, (DocumentCreateImagesCompletedEventHandler)Delegate.Remove(previous, value), previous);
                } while ((object)current != (object)previous);
            }
        }
        
        /// <summary>
        /// Backed by field cl.
        /// </summary>
        public event DocumentCreateImagesAndPDFCompletedEventHandler DocumentCreateImagesAndPDFCompleted {
            add {
                DocumentCreateImagesAndPDFCompletedEventHandler current = cl, previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref cl, (DocumentCreateImagesAndPDFCompletedEventHandler)Delegate.Combine(previous, value), previous);
                } while ((object)current != (object)previous);
            }
            remove {
                DocumentCreateImagesAndPDFCompletedEventHandler current = cl, previous;
                do {
                    previous = current;
                    // Unsubscribing from an empty field computes Remove(null, value), which is
                    // null, and stores null again.
                    current = System.Threading.Interlocked.CompareExchange(ref cl, (DocumentCreateImagesAndPDFCompletedEventHandler)Delegate.Remove(previous, value), previous);
                } while ((object)current != (object)previous);
            }
        }
        
        /// <summary>
        /// Backed by field cm.
        /// </summary>
        public event DocumentCreateODFCompletedEventHandler DocumentCreateODFCompleted {
            add {
                DocumentCreateODFCompletedEventHandler current = cm, previous;
                do {
                    previous = current;
                    // Retries are bounded only by contention. Without other writers the first pass
                    // always succeeds.
                    current = System.Threading.Interlocked.CompareExchange(ref cm, (DocumentCreateODFCompletedEventHandler)Delegate.Combine(previous, value), previous);
                } while ((object)current != (object)previous);
            }
            remove {
                DocumentCreateODFCompletedEventHandler current = cm, previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref cm, (DocumentCreateODFCompletedEventHandler)Delegate.Remove(previous, value), previous);
                } while ((object)current != (object)previous);
            }
        }
        
        /// <summary>
        /// Backed by field cn.
        /// </summary>
        public event DocumentCreatePackageCompletedEventHandler DocumentCreatePackageCompleted {
            add {
                DocumentCreatePackageCompletedEventHandler current = cn, previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref cn, (DocumentCreatePackageCompletedEventHandler)Delegate.Combine(previous, value), previous);
                } while ((object)current != (object)previous);
            }
            remove {
                DocumentCreatePackageCompletedEventHandler current = cn, previous;
                do {
                    previous = current;
                    // Unsubscribing needs a delegate equal to the one that was added, not just one
                    // of the same handler type.
                    current = System.Threading.Interlocked.CompareExchange(ref cn, (DocumentCreatePackageCompletedEventHandler)Delegate.Remove(previous, value), previous);
                } while ((object)current != (object)previous);
            }
        }
        
        /// <summary>
        /// Backed by field co.
        /// </summary>
        public event DocumentCreatePDFCompletedEventHandler DocumentCreatePDFCompleted {
            add {
                DocumentCreatePDFCompletedEventHandler current = co, previous;
                do {
                    previous = current;
                    // Subscribing null returns previous from Combine, so the swap leaves the field
                    // exactly as it was.
                    current = System.Threading.Interlocked.CompareExchange(ref co, (DocumentCreatePDFCompletedEventHandler)Delegate.Combine(previous, value), previous);
                } while ((object)current != (object)previous);
            }
            remove {
                DocumentCreatePDFCompletedEventHandler current = co, previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref co, (DocumentCreatePDFCompletedEventHandler)Delegate.Remove(previous, value), previous);
                } while ((object)current != (object)previous);
            }
        }
        
        /// <summary>
        /// Backed by field cp.
        /// </summary>
        public event DocumentCreateTempFoldingCompletedEventHandler DocumentCreateTempFoldingCompleted {
            add {
                DocumentCreateTempFoldingCompletedEventHandler current = cp, previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref cp, (DocumentCreateTempFoldingCompletedEventHandler)Delegate.Combine(previous, value), previous);
                } while ((object)current != (object)previous);
            }
            remove {
                DocumentCreateTempFoldingCompletedEventHandler current = cp, previous;
                do {
                    previous = current;
                    // After the last handler is removed, the field holds null.
                    current = System.Threading.Interlocked.CompareExchange(ref cp, (DocumentCreateTempFoldingCompletedEventHandler)Delegate.Remove(previous, value), previous);
                } while ((object)current != (object)previous);
            }
        }
        
        /// <summary>
        /// Backed by field cq.
        /// </summary>
        public event DocumentCreateTempHTMLCompletedEventHandler DocumentCreateTempHTMLCompleted {
            add {
                DocumentCreateTempHTMLCompletedEventHandler current = cq, previous;
                do {
                    previous = current;
                    // Changes to this field never affect the other events, because each accessor
                    // swaps only its own field.
                    current = System.Threading.Interlocked.CompareExchange(ref cq, (DocumentCreateTempHTMLCompletedEventHandler)Delegate.Combine(previous, value), previous);
                } while ((object)current != (object)previous);
            }
            remove {
                DocumentCreateTempHTMLCompletedEventHandler current = cq, previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref cq, (DocumentCreateTempHTMLCompletedEventHandler)Delegate.Remove(previous, value), previous);
                } while ((object)current != (object)previous);
            }
        }
        
        /// <summary>
        /// Backed by field cr.
        /// </summary>
        public event DocumentCreateTempIDMLCompletedEventHandler DocumentCreateTempIDMLCompleted {
            add {
                DocumentCreateTempIDMLCompletedEventHandler current = cr, previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref cr, (DocumentCreateTempIDMLCompletedEventHandler)Delegate.Combine(previous, value), previous);
                } while ((object)current != (object)previous);
            }
            remove {
                DocumentCreateTempIDMLCompletedEventHandler current = cr, previous;
                do {
                    previous = current;
                    // Two threads removing the same single subscription both compute from the
                    // snapshot. The loser retries against the already-reduced list and finds
                    // nothing left to remove.
                    current = System.Threading.Interlocked.CompareExchange(ref cr, (DocumentCreateTempIDMLCompletedEventHandler)Delegate.Remove(previous, value), previous);
                } while ((object)current != (object)previous);
            }
        }
        
        /// <summary>
        /// Backed by field cs.
        /// </summary>
        public event DocumentCreateTempImagesCompletedEventHandler DocumentCreateTempImagesCompleted {
            add {
                DocumentCreateTempImagesCompletedEventHandler current = cs, previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref cs, (DocumentCreateTempImagesCompletedEventHandler)Delegate.Combine(previous, value), previous);
                } while ((object)current != (object)previous);
            }
            remove {
                DocumentCreateTempImagesCompletedEventHandler current = cs, previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref cs, (DocumentCreateTempImagesCompletedEventHandler)Delegate.Remove(previous, value), previous);
                } while ((object)current != (object)previous);
            }
        }
        
        /// <summary>
        /// Backed by field ct.
        /// </summary>
        public event DocumentCreateTempImagesAndPDFCompletedEventHandler DocumentCreateTempImagesAndPDFCompleted {
            add {
                DocumentCreateTempImagesAndPDFCompletedEventHandler current = ct, previous;
                do {
                    previous = current;
                    // Example: [A] plus value [B] gives [A,B], which then replaces [A] only if the
                    // field still holds that [A] reference.
                    current = System.Threading.Interlocked.CompareExchange(ref ct, (DocumentCreateTempImagesAndPDFCompletedEventHandler)Delegate.Combine(previous, value), previous);
                } while ((object)current != (object)previous);
            }
            remove {
                DocumentCreateTempImagesAndPDFCompletedEventHandler current = ct, previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref ct, (DocumentCreateTempImagesAndPDFCompletedEventHandler)Delegate.Remove(previous, value), previous);
                } while ((object)current != (object)previous);
            }
        }
        
        /// <summary>
        /// Backed by field cu.
        /// </summary>
        public event DocumentCreateTempODFCompletedEventHandler DocumentCreateTempODFCompleted {
            add {
                DocumentCreateTempODFCompletedEventHandler current = cu, previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref cu, (DocumentCreateTempODFCompletedEventHandler)Delegate.Combine(previous, value), previous);
                } while ((object)current != (object)previous);
            }
            remove {
                DocumentCreateTempODFCompletedEventHandler current = cu, previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref cu, (DocumentCreateTempODFCompletedEventHandler)Delegate.Remove(previous, value), previous);
                } while ((object)current != (object)previous);
            }
        }
        
        /// <summary>
        /// Backed by field cv.
        /// </summary>
        public event DocumentCreateTempPackageCompletedEventHandler DocumentCreateTempPackageCompleted {
            add {
                DocumentCreateTempPackageCompletedEventHandler current = cv, previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref cv, (DocumentCreateTempPackageCompletedEventHandler)Delegate.Combine(previous, value), previous);
                } while ((object)current != (object)previous);
            }
            remove {
                DocumentCreateTempPackageCompletedEventHandler current = cv, previous;
                do {
                    previous = current;
                    // Removal, like addition, never takes a lock and never leaves the field in an
                    // intermediate state.
                    current = System.Threading.Interlocked.CompareExchange(ref cv, (DocumentCreateTempPackageCompletedEventHandler)Delegate.Remove(previous, value), previous);
                } while ((object)current != (object)previous);
            }
        }
        
        /// <summary>
        /// Backed by field cw.
        /// </summary>
        public event DocumentCreateTempPDFCompletedEventHandler DocumentCreateTempPDFCompleted {
            add {
                DocumentCreateTempPDFCompletedEventHandler current = cw, previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref cw, (DocumentCreateTempPDFCompletedEventHandler)Delegate.Combine(previous, value), previous);
                } while ((object)current != (object)previous);
            }
            remove {
                DocumentCreateTempPDFCompletedEventHandler current = cw, previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref cw, (DocumentCreateTempPDFCompletedEventHandler)Delegate.Remove(previous, value), previous);
                } while ((object)current != (object)previous);
            }
        }
        
        /// <summary>
        /// Backed by field cx.
        /// </summary>
        public event DocumentGetAnnotationsCompletedEventHandler DocumentGetAnnotationsCompleted {
            add {
                DocumentGetAnnotationsCompletedEventHandler current = cx, previous;
                do {
                    previous = current;
                    // Each subscription costs one new delegate allocation per pass, since
                    // delegates are immutable and Combine cannot extend previous in place.
                    current = System.Threading.Interlocked.CompareExchange(ref cx, (DocumentGetAnnotationsCompletedEventHandler)Delegate.Combine(previous, value), previous);
                } while ((object)current != (object)previous);
            }
            remove {
                DocumentGetAnnotationsCompletedEventHandler current = cx, previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref cx, (DocumentGetAnnotationsCompletedEventHandler)Delegate.Remove(previous, value), previous);
                } while ((object)current != (object)previous);
            }
        }
        
        /// <summary>
        /// Backed by field cy, the last event of the series. It follows the same combine-and-swap
        /// add and remove-and-swap unsubscribe as every event above.
        /// </summary>
        public event DocumentGetDefaultSettingsCompletedEventHandler DocumentGetDefaultSettingsCompleted {
            add {
                DocumentGetDefaultSettingsCompletedEventHandler current = cy, previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref cy, (DocumentGetDefaultSettingsCompletedEventHandler)Delegate.Combine(previous, value), previous);
                } while ((object)current != (object)previous);
            }
            remove {
                DocumentGetDefaultSettingsCompletedEventHandler current = cy, previous;
                do {
                    previous = current;
                    // Removing the final handler stores null here, just as for every other event's
                    // field.
                    current = System.Threading.Interlocked.CompareExchange(ref cy, (DocumentGetDefaultSettingsCompletedEventHandler)Delegate.Remove(previous, value), previous);
                } while ((object)current != (object)previous);
            }
        }
    }
}
