/*
 * Gives the SOAP client proxy class main a set of public completion events, one per remote
 * operation, each with explicit add and remove accessors. Every accessor reads its own delegate
 * field, builds a new multicast delegate with System.Delegate.Combine or System.Delegate.Remove,
 * casts the result back to the event's handler type and stores it in that same field. No two
 * events here use the same field, so subscribing to one never changes another's subscribers. This
 * code only records and drops subscribers; it never invokes them.
 */
namespace IxveNix {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    public partial class main : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <summary>
        /// Callers' += and -= on this event run the add and remove bodies below, not the accessors
        /// a field-like event would get.
        /// </summary>
        public event TaskGetEditorCliLogCompletedEventHandler TaskGetEditorCliLogCompleted {
            add {
                // Combine treats a null side as empty. The first subscription, with ba still null,
                // yields exactly value, and adding null leaves ba as it was. Delegates are
                // immutable, so a new list is built and assigned rather than edited in place.
                this.ba = ((TaskGetEditorCliLogCompletedEventHandler)(System.Delegate.Combine(this.ba, value)));
            }
            remove {
                // Remove drops the last occurrence of value from ba's invocation list. If value
                // was never added, ba comes back unchanged, and removing the only handler sets ba
                // to null.
                this.ba = ((TaskGetEditorCliLogCompletedEventHandler)(System.Delegate.Remove(this.ba, value)));
            }
        }

        public event TaskGetStatusCompletedEventHandler TaskGetStatusCompleted {
            add {
                // Adding the same handler twice is allowed. After two += of h, bb holds h twice,
                // so h runs twice per invocation, and one -= removes only one copy.
                this.bb = ((TaskGetStatusCompletedEventHandler)(System.Delegate.Combine(this.bb, value)));
            }
            remove {
                this.bb = ((TaskGetStatusCompletedEventHandler)(System.Delegate.Remove(this.bb, value)));
            }
        }

        public event TaskGetStatusAndRemoveIfCompletedCompletedEventHandler TaskGetStatusAndRemoveIfCompletedCompleted {
            add {
                // The cast turns Combine's base Delegate result back into this handler type so it
                // can be assigned to bc.
                this.bc = ((TaskGetStatusAndRemoveIfCompletedCompletedEventHandler)(System.Delegate.Combine(this.bc, value)));
            }
            remove {
                this.bc = ((TaskGetStatusAndRemoveIfCompletedCompletedEventHandler)(System.Delegate.Remove(this.bc, value)));
            }
        }

        public event TaskRemoveFromLogCompletedEventHandler TaskRemoveFromLogCompleted {
            add {
                // Handlers keep the order they were added in. With A then B subscribed, bd's
                // invocation list is A, B.
                this.bd = ((TaskRemoveFromLogCompletedEventHandler)(System.Delegate.Combine(this.bd, value)));
            }
            remove {
                this.bd = ((TaskRemoveFromLogCompletedEventHandler)(System.Delegate.Remove(this.bd, value)));
            }
        }

        public event TasksGetListCompletedEventHandler TasksGetListCompleted {
            add {
                // The new list is computed from the current be and written back in one assignment,
                // so an earlier list object that someone already holds is left as it was.
                this.be = ((TasksGetListCompletedEventHandler)(System.Delegate.Combine(this.be, value)));
            }
            remove {
                // If value is itself a multicast delegate, Remove takes out that whole sequence
                // only where it appears contiguously. For be = A, B, C, removing (A, C) changes
                // nothing.
                this.be = ((TasksGetListCompletedEventHandler)(System.Delegate.Remove(this.be, value)));
            }
        }

        public event TasksGetQueueOverviewCompletedEventHandler TasksGetQueueOverviewCompleted {
            add {
                this.bf = ((TasksGetQueueOverviewCompletedEventHandler)(System.Delegate.Combine(this.bf, value)));
            }
            remove {
                this.bf = ((TasksGetQueueOverviewCompletedEventHandler)(System.Delegate.Remove(this.bf, value)));
            }
        }

        public event TasksGetStatussesCompletedEventHandler TasksGetStatussesCompleted {
            add {
                this.bg = ((TasksGetStatussesCompletedEventHandler)(System.Delegate.Combine(this.bg, value)));
            }
            remove {
                this.bg = ((TasksGetStatussesCompletedEventHandler)(System.Delegate.Remove(this.bg, value)));
            }
        }

        public event ThreeDModelCreatePackageCompletedEventHandler ThreeDModelCreatePackageCompleted {
            add {
                this.bh = ((ThreeDModelCreatePackageCompletedEventHandler)(System.Delegate.Combine(this.bh, value)));
            }
            remove {
                this.bh = ((ThreeDModelCreatePackageCompletedEventHandler)(System.Delegate.Remove(this.bh, value)));
            }
        }

        public event UploadExternalAssetCompletedEventHandler UploadExternalAssetCompleted {
            add {
                this.bi = ((UploadExternalAssetCompletedEventHandler)(System.Delegate.Combine(this.bi, value)));
            }
            remove {
                this.bi = ((UploadExternalAssetCompletedEventHandler)(System.Delegate.Remove(this.bi, value)));
            }
        }

        public event XinetExecutePortalDICallCompletedEventHandler XinetExecutePortalDICallCompleted {
            add {
                // Remove matches by target object and method. A -= with a fresh delegate over the
                // same method succeeds, while a separately written lambda with the same body does
                // not, since it compiles to a different method.
                this.bj = ((XinetExecutePortalDICallCompletedEventHandler)(System.Delegate.Combine(this.bj, value)));
            }
            remove {
                this.bj = ((XinetExecutePortalDICallCompletedEventHandler)(System.Delegate.Remove(this.bj, value)));
            }
        }

        public event XinetSetCurrentCredentialsCompletedEventHandler XinetSetCurrentCredentialsCompleted {
            add {
                this.bk = ((XinetSetCurrentCredentialsCompletedEventHandler)(System.Delegate.Combine(this.bk, value)));
            }
            remove {
                this.bk = ((XinetSetCurrentCredentialsCompletedEventHandler)(System.Delegate.Remove(this.bk, value)));
            }
        }

        public event XinetTestConnectionCompletedEventHandler XinetTestConnectionCompleted {
            add {
                this.bl = ((XinetTestConnectionCompletedEventHandler)(System.Delegate.Combine(this.bl, value)));
            }
            remove {
                this.bl = ((XinetTestConnectionCompletedEventHandler)(System.Delegate.Remove(this.bl, value)));
            }
        }

        public event ApiKeySetRequestHeaderForDomainCompletedEventHandler ApiKeySetRequestHeaderForDomainCompleted {
            add {
                // As an example, Combine(bm, value) with bm = A and value = B yields A, B; with
                // value null it returns A itself.
                this.bm = ((ApiKeySetRequestHeaderForDomainCompletedEventHandler)(System.Delegate.Combine(this.bm, value)));
            }
            remove {
                this.bm = ((ApiKeySetRequestHeaderForDomainCompletedEventHandler)(System.Delegate.Remove(this.bm, value)));
            }
        }

        public event ApiKeySetRequestWithCredentialsForDomainCompletedEventHandler ApiKeySetRequestWithCredentialsForDomainCompleted {
            add {
                this.bn = ((ApiKeySetRequestWithCredentialsForDomainCompletedEventHandler)(System.Delegate.Combine(this.bn, value)));
            }
            remove {
                this.bn = ((ApiKeySetRequestWithCredentialsForDomainCompletedEventHandler)(System.Delegate.Remove(this.bn, value)));
            }
        }

        public event AssetGetImageInfoCompletedEventHandler AssetGetImageInfoCompleted {
            add {
                this.bo = ((AssetGetImageInfoCompletedEventHandler)(System.Delegate.Combine(this.bo, value)));
            }
            remove {
                this.bo = ((AssetGetImageInfoCompletedEventHandler)(System.Delegate.Remove(this.bo, value)));
            }
        }

        public event BarcodeCreateCompletedEventHandler BarcodeCreateCompleted {
            add {
                this.bp = ((BarcodeCreateCompletedEventHandler)(System.Delegate.Combine(this.bp, value)));
            }
            remove {
                this.bp = ((BarcodeCreateCompletedEventHandler)(System.Delegate.Remove(this.bp, value)));
            }
        }

        public event BarcodeCreateColoredCompletedEventHandler BarcodeCreateColoredCompleted {
            add {
                this.bq = ((BarcodeCreateColoredCompletedEventHandler)(System.Delegate.Combine(this.bq, value)));
            }
            remove {
                this.bq = ((BarcodeCreateColoredCompletedEventHandler)(System.Delegate.Remove(this.bq, value)));
            }
        }

        public event CsvFileCreateCompletedEventHandler CsvFileCreateCompleted {
            add {
                this.br = ((CsvFileCreateCompletedEventHandler)(System.Delegate.Combine(this.br, value)));
            }
            remove {
                this.br = ((CsvFileCreateCompletedEventHandler)(System.Delegate.Remove(this.br, value)));
            }
        }

        public event DataSourceAddSampleFileCompletedEventHandler DataSourceAddSampleFileCompleted {
            add {
                // Removing and re-adding a handler moves it to the end of bs's list. A, B becomes
                // B, A after -= A and then += A.
                this.bs = ((DataSourceAddSampleFileCompletedEventHandler)(System.Delegate.Combine(this.bs, value)));
            }
            remove {
                this.bs = ((DataSourceAddSampleFileCompletedEventHandler)(System.Delegate.Remove(this.bs, value)));
            }
        }

        public event DataSourceDeleteSampleFileCompletedEventHandler DataSourceDeleteSampleFileCompleted {
            add {
                this.bt = ((DataSourceDeleteSampleFileCompletedEventHandler)(System.Delegate.Combine(this.bt, value)));
            }
            remove {
                this.bt = ((DataSourceDeleteSampleFileCompletedEventHandler)(System.Delegate.Remove(this.bt, value)));
            }
        }

        public event DataSourceDownloadSpreadsheetsCompletedEventHandler DataSourceDownloadSpreadsheetsCompleted {
            add {
                this.bu = ((DataSourceDownloadSpreadsheetsCompletedEventHandler)(System.Delegate.Combine(this.bu, value)));
            }
            remove {
                this.bu = ((DataSourceDownloadSpreadsheetsCompletedEventHandler)(System.Delegate.Remove(this.bu, value)));
            }
        }

        public event DataSourceDownloadURLCompletedEventHandler DataSourceDownloadURLCompleted {
            add {
                this.bv = ((DataSourceDownloadURLCompletedEventHandler)(System.Delegate.Combine(this.bv, value)));
            }
            remove {
                this.bv = ((DataSourceDownloadURLCompletedEventHandler)(System.Delegate.Remove(this.bv, value)));
            }
        }

        public event DataSourceFileGetXMLCompletedEventHandler DataSourceFileGetXMLCompleted {
            add {
                this.bw = ((DataSourceFileGetXMLCompletedEventHandler)(System.Delegate.Combine(this.bw, value)));
            }
            remove {
                this.bw = ((DataSourceFileGetXMLCompletedEventHandler)(System.Delegate.Remove(this.bw, value)));
            }
        }

        public event DataSourceListSampleFilesCompletedEventHandler DataSourceListSampleFilesCompleted {
            add {
                this.bx = ((DataSourceListSampleFilesCompletedEventHandler)(System.Delegate.Combine(this.bx, value)));
            }
            remove {
                this.bx = ((DataSourceListSampleFilesCompletedEventHandler)(System.Delegate.Remove(this.bx, value)));
            }
        }

        public event DataSourceSalesForceGetXMLCompletedEventHandler DataSourceSalesForceGetXMLCompleted {
            add {
                // This accessor follows the same Combine-and-assign pattern as the events above
                // but writes bz, so DataSourceSalesForceGetXMLCompleted keeps a subscriber list
                // apart from the other DataSource events.
                this.bz = ((DataSourceSalesForceGetXMLCompletedEventHandler)(System.Delegate.Combine(this.bz, value)));
            }
            remove {
                this.bz = ((DataSourceSalesForceGetXMLCompletedEventHandler)(System.Delegate.Remove(this.bz, value)));
            }
        }
    }
}
