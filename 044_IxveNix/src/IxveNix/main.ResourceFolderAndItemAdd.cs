/*
 * Client-side SOAP calls that manage the folders and items of a named resource on a remote
 * service. They cover deleting and moving folders, reading history and folder trees, adding items
 * from inline data or from a URL, attaching preview files, and copying items. Each operation comes
 * in up to three forms, all built on the base SoapHttpClientProtocol: a blocking call through
 * Invoke, a Begin/End pair through BeginInvoke and EndInvoke, and an event-style Async method
 * through InvokeAsync. Each event-style overload that takes a userState creates a
 * SendOrPostCallback field for its operation on first use and then reuses it. That callback routes
 * completion into a private handler, which wraps the raw results in an operation-specific args
 * object. Each blocking and End method returns the first element of the response array, cast to
 * string.
 */
namespace IxveNix {
using System.Web.Services;
using System.ComponentModel;
using System.Web.Services.Protocols;
using System;
using System.Xml.Serialization;


public partial class main : System.Web.Services.Protocols.SoapHttpClientProtocol {
    
    /// <summary>
    /// The attribute controls the wire format. The first argument is the SOAPAction value. Wrapped
    /// places all parameters as child elements of one element named after the method in
    /// RequestNamespace. Literal serializes them by schema, with no SOAP type encoding. The folder
    /// to delete is given by relativePath inside resourceName, and the service's reply text is
    /// returned as-is.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/ResourceFolderDelete", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public string ResourceFolderDelete(string apiKey, string resourceName, string relativePath) {
        // The name passed to Invoke must match this method's own name, because the base class
        // looks up this method's serialization metadata by that name. The array must follow the
        // declared parameter order, since values are matched to elements by position. Invoke
        // blocks until the response arrives, and a SOAP fault from the service surfaces as a
        // SoapException instead of a return value.
        object[] results = this.Invoke("ResourceFolderDelete", new object[] {
                    apiKey,
                    resourceName,
                    relativePath});
        // results[0] is the return element. Out or ref parameters would follow it, but this
        // operation has none. A missing or nil return element casts to null without error.
        return ((string)(results[0]));
    }
    
    /// <summary>
    /// Sends the same request as ResourceFolderDelete without blocking the caller. The callback
    /// runs once the response is in, and asyncState comes back through the returned IAsyncResult.
    /// </summary>
    public System.IAsyncResult BeginResourceFolderDelete(string apiKey, string resourceName, string relativePath, System.AsyncCallback callback, object asyncState) {
        // The operation name and argument order must match those of the blocking method exactly.
        // Otherwise EndInvoke cannot pair the response with this method's metadata.
        return this.BeginInvoke("ResourceFolderDelete", new object[] {
                    apiKey,
                    resourceName,
                    relativePath}, callback, asyncState);
    }
    
    /// <summary>
    /// Accepts only the IAsyncResult produced by BeginResourceFolderDelete. If the call is still
    /// running, EndInvoke waits for it, and it rethrows any failure, including a SOAP fault, at
    /// this point.
    /// </summary>
    public string EndResourceFolderDelete(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        // Same extraction as the blocking form: element 0 of the response array, cast to string.
        return ((string)(results[0]));
    }
    
    /// <summary>
    /// Forwards with a null userState. Callers who start several overlapping deletes should use the
    /// other overload so they can tell the completions apart.
    /// </summary>
    public void ResourceFolderDeleteAsync(string apiKey, string resourceName, string relativePath) {
        this.ResourceFolderDeleteAsync(apiKey, resourceName, relativePath, null);
    }
    
    /// <summary>
    /// Event-style form. No value is returned here; the outcome arrives later through
    /// OnResourceFolderDeleteOperationCompleted. userState travels with the call and is handed back
    /// unchanged in the completion args.
    /// </summary>
    public void ResourceFolderDeleteAsync(string apiKey, string resourceName, string relativePath, object userState) {
        // The delegate is created on the first call only and cached in the field, so every later
        // call reuses the same callback instance.
        if ((this.ResourceFolderDeleteOperationCompleted == null)) {
            this.ResourceFolderDeleteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResourceFolderDeleteOperationCompleted);
        }
        // InvokeAsync captures the caller's synchronization context, so the completion callback is
        // posted back to it (for example, the UI thread of a forms application) rather than run on
        // a pool thread.
        this.InvokeAsync("ResourceFolderDelete", new object[] {
                    apiKey,
                    resourceName,
                    relativePath}, this.ResourceFolderDeleteOperationCompleted, userState);
    }
    
    /// <summary>
    /// Runs when the request started by ResourceFolderDeleteAsync finishes. arg is the completion
    /// object built by InvokeAsync.
    /// </summary>
    private void OnResourceFolderDeleteOperationCompleted(object arg) {
        // If fm is null, the completion is dropped and no result, error or cancellation reaches
        // the caller.
        if ((this.fm != null)) {
            // The cast holds because this handler is only wired to InvokeAsync, whose callbacks
            // receive InvokeCompletedEventArgs.
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Four values are copied across: Results (the raw response array, whose element 0 is
            // the string reply), Error (non-null when the call failed), Cancelled, and the
            // userState given to the Async overload.
            this.fm(this, new ResourceFolderDeleteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Moves the folder at folderPath to newFolderPath within resourceName. Both paths are sent
    /// exactly as passed, with no normalization on this side.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/ResourceFolderMove", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public string ResourceFolderMove(string apiKey, string resourceName, string folderPath, string newFolderPath) {
        // Four arguments, in order: key, resource, source path, target path. Swapping the two path
        // strings would send them to the wrong elements with no local error.
        object[] results = this.Invoke("ResourceFolderMove", new object[] {
                    apiKey,
                    resourceName,
                    folderPath,
                    newFolderPath});
        return ((string)(results[0]));
    }
    
    /// <summary>
    /// Non-blocking start of the move. It must be paired with EndResourceFolderMove on the
    /// IAsyncResult it returns.
    /// </summary>
    public System.IAsyncResult BeginResourceFolderMove(string apiKey, string resourceName, string folderPath, string newFolderPath, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("ResourceFolderMove", new object[] {
                    apiKey,
                    resourceName,
                    folderPath,
                    newFolderPath}, callback, asyncState);
    }
    
    public string EndResourceFolderMove(System.IAsyncResult asyncResult) {
        // Waits for the move to finish if it is still in flight, and rethrows any failure from it.
        object[] results = this.EndInvoke(asyncResult);
        return ((string)(results[0]));
    }
    
    /// <summary>
    /// Shortcut that forwards a null userState.
    /// </summary>
    public void ResourceFolderMoveAsync(string apiKey, string resourceName, string folderPath, string newFolderPath) {
        this.ResourceFolderMoveAsync(apiKey, resourceName, folderPath, newFolderPath, null);
    }
    
    /// <summary>
    /// Same event pattern as ResourceFolderDeleteAsync, but it uses this operation's own callback
    /// field and handler, so move completions never mix with delete completions.
    /// </summary>
    public void ResourceFolderMoveAsync(string apiKey, string resourceName, string folderPath, string newFolderPath, object userState) {
        // Lazy creation of the cached callback. After the first call, the field stays set for the
        // life of this proxy object.
        if ((this.ResourceFolderMoveOperationCompleted == null)) {
            this.ResourceFolderMoveOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResourceFolderMoveOperationCompleted);
        }
        // The completion is posted to the synchronization context captured here.
        this.InvokeAsync("ResourceFolderMove", new object[] {
                    apiKey,
                    resourceName,
                    folderPath,
                    newFolderPath}, this.ResourceFolderMoveOperationCompleted, userState);
    }
    
    /// <summary>
    /// Completion handler for ResourceFolderMoveAsync. It is reached only through the callback
    /// cached in ResourceFolderMoveOperationCompleted.
    /// </summary>
    private void OnResourceFolderMoveOperationCompleted(object arg) {
        // With fn null, the finished move is not reported anywhere.
        if ((this.fn != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Error and Cancelled are passed on as received, so a failed move is reported through
            // the args instead of being thrown here.
            this.fn(this, new ResourceFolderMoveCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Takes only the key and the resource name, with no folder or item argument. The reply is a
    /// single string.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/ResourceGetHistory", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public string ResourceGetHistory(string apiKey, string resourceName) {
        // A two-element argument array. Order and count must match the method signature.
        object[] results = this.Invoke("ResourceGetHistory", new object[] {
                    apiKey,
                    resourceName});
        // Element 0 of the response is the history reply, cast to string.
        return ((string)(results[0]));
    }
    
    /// <summary>
    /// Asynchronous start of the history request. callback and asyncState are passed through to
    /// BeginInvoke.
    /// </summary>
    public System.IAsyncResult BeginResourceGetHistory(string apiKey, string resourceName, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("ResourceGetHistory", new object[] {
                    apiKey,
                    resourceName}, callback, asyncState);
    }
    
    /// <summary>
    /// Call once per Begin. The IAsyncResult must come from BeginResourceGetHistory.
    /// </summary>
    public string EndResourceGetHistory(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((string)(results[0]));
    }
    
    /// <summary>
    /// Forwards with a null userState.
    /// </summary>
    public void ResourceGetHistoryAsync(string apiKey, string resourceName) {
        this.ResourceGetHistoryAsync(apiKey, resourceName, null);
    }
    
    /// <summary>
    /// Event-style history request. The result surfaces through
    /// OnResourceGetHistoryOperationCompleted on the captured context.
    /// </summary>
    public void ResourceGetHistoryAsync(string apiKey, string resourceName, object userState) {
        // The callback field is filled on first use and reused afterwards.
        if ((this.ResourceGetHistoryOperationCompleted == null)) {
            this.ResourceGetHistoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResourceGetHistoryOperationCompleted);
        }
        this.InvokeAsync("ResourceGetHistory", new object[] {
                    apiKey,
                    resourceName}, this.ResourceGetHistoryOperationCompleted, userState);
    }
    
    /// <summary>
    /// Builds the history-specific args from the generic completion data.
    /// </summary>
    private void OnResourceGetHistoryOperationCompleted(object arg) {
        // No completion is delivered while fo is null.
        if ((this.fo != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results is forwarded whole. The string reply sits at index 0 of that array.
            this.fo(this, new ResourceGetHistoryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Lists the contents under parentFolder. The two flags choose whether subfolders and files are
    /// included, so passing false for both asks for neither.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/ResourceGetTree", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public string ResourceGetTree(string apiKey, string resourceName, string parentFolder, bool includeSubDirectories, bool includeFiles) {
        // The two bool arguments are boxed into the object array and serialized as xs:boolean
        // values, true or false, in positions 4 and 5.
        object[] results = this.Invoke("ResourceGetTree", new object[] {
                    apiKey,
                    resourceName,
                    parentFolder,
                    includeSubDirectories,
                    includeFiles});
        // The tree comes back as one string, not a structured object. Any parsing is up to the
        // caller.
        return ((string)(results[0]));
    }
    
    /// <summary>
    /// Non-blocking form of ResourceGetTree, with the same five arguments in the same order,
    /// followed by callback and state.
    /// </summary>
    public System.IAsyncResult BeginResourceGetTree(string apiKey, string resourceName, string parentFolder, bool includeSubDirectories, bool includeFiles, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("ResourceGetTree", new object[] {
                    apiKey,
                    resourceName,
                    parentFolder,
                    includeSubDirectories,
                    includeFiles}, callback, asyncState);
    }
    
    /// <summary>
    /// Completes the tree request and rethrows any failure it met.
    /// </summary>
    public string EndResourceGetTree(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((string)(results[0]));
    }
    
    /// <summary>
    /// Forwards with a null userState.
    /// </summary>
    public void ResourceGetTreeAsync(string apiKey, string resourceName, string parentFolder, bool includeSubDirectories, bool includeFiles) {
        this.ResourceGetTreeAsync(apiKey, resourceName, parentFolder, includeSubDirectories, includeFiles, null);
    }
    
    /// <summary>
    /// Event-style tree request. The completion is delivered through
    /// OnResourceGetTreeOperationCompleted.
    /// </summary>
    public void ResourceGetTreeAsync(string apiKey, string resourceName, string parentFolder, bool includeSubDirectories, bool includeFiles, object userState) {
        // Creates and caches the callback delegate on the first call only.
        if ((this.ResourceGetTreeOperationCompleted == null)) {
            this.ResourceGetTreeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResourceGetTreeOperationCompleted);
        }
        // The argument order here must stay identical to the blocking form: key, resource, folder,
        // subdirectory flag, file flag.
        this.InvokeAsync("ResourceGetTree", new object[] {
                    apiKey,
                    resourceName,
                    parentFolder,
                    includeSubDirectories,
                    includeFiles}, this.ResourceGetTreeOperationCompleted, userState);
    }
    
    /// <summary>
    /// Runs after ResourceGetTreeAsync finishes.
    /// </summary>
    private void OnResourceGetTreeOperationCompleted(object arg) {
        // When fp is null, the result is discarded.
        if ((this.fp != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Wraps the generic results, error, cancellation flag and userState in the
            // tree-specific args type.
            this.fp(this, new ResourceGetTreeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Like ResourceGetTree, but limited by a level count. numLevels is sent unchanged, so with
    /// parentFolder "a" and numLevels 2, the value 2 goes out as the fourth element. No range check
    /// is done locally.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/ResourceGetTreeLevel", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public string ResourceGetTreeLevel(string apiKey, string resourceName, string parentFolder, int numLevels) {
        // numLevels is boxed as an int and serialized as an integer element.
        object[] results = this.Invoke("ResourceGetTreeLevel", new object[] {
                    apiKey,
                    resourceName,
                    parentFolder,
                    numLevels});
        // The reply string is taken from element 0 of the response array.
        return ((string)(results[0]));
    }
    
    /// <summary>
    /// Asynchronous start of the level-limited tree request.
    /// </summary>
    public System.IAsyncResult BeginResourceGetTreeLevel(string apiKey, string resourceName, string parentFolder, int numLevels, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("ResourceGetTreeLevel", new object[] {
                    apiKey,
                    resourceName,
                    parentFolder,
                    numLevels}, callback, asyncState);
    }
    
    /// <summary>
    /// Finishes the level-limited request begun by BeginResourceGetTreeLevel.
    /// </summary>
    public string EndResourceGetTreeLevel(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((string)(results[0]));
    }
    
    /// <summary>
    /// Forwards with a null userState.
    /// </summary>
    public void ResourceGetTreeLevelAsync(string apiKey, string resourceName, string parentFolder, int numLevels) {
        this.ResourceGetTreeLevelAsync(apiKey, resourceName, parentFolder, numLevels, null);
    }
    
    /// <summary>
    /// Event-style level request, following the same lazy-callback pattern as the other Async
    /// overloads.
    /// </summary>
    public void ResourceGetTreeLevelAsync(string apiKey, string resourceName, string parentFolder, int numLevels, object userState) {
        if ((this.ResourceGetTreeLevelOperationCompleted == null)) {
            this.ResourceGetTreeLevelOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResourceGetTreeLevelOperationCompleted);
        }
        // The callback field passed here is the one created just above on first use.
        this.InvokeAsync("ResourceGetTreeLevel", new object[] {
                    apiKey,
                    resourceName,
                    parentFolder,
                    numLevels}, this.ResourceGetTreeLevelOperationCompleted, userState);
    }
    
    /// <summary>
    /// Completion handler for ResourceGetTreeLevelAsync.
    /// </summary>
    private void OnResourceGetTreeLevelOperationCompleted(object arg) {
        // If fq is null, nothing is reported.
        if ((this.fq != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.fq(this, new ResourceGetTreeLevelCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Adds a new item named newName under folderPath. xml and fileData are sent as plain strings
    /// with no encoding or validation here, so the caller must supply them in the textual form the
    /// service expects.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/ResourceItemAdd", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public string ResourceItemAdd(string apiKey, string resourceName, string newName, string folderPath, string xml, string fileData) {
        // Six arguments; fileData is the last. Large file contents travel inside the SOAP body, so
        // the whole string is held in memory for the request.
        object[] results = this.Invoke("ResourceItemAdd", new object[] {
                    apiKey,
                    resourceName,
                    newName,
                    folderPath,
                    xml,
                    fileData});
        // The service's reply for the new item is returned as the raw string at element 0.
        return ((string)(results[0]));
    }
    
    /// <summary>
    /// Non-blocking item add. The strings are captured in the array now, so changing the caller's
    /// variables afterwards does not affect the request.
    /// </summary>
    public System.IAsyncResult BeginResourceItemAdd(string apiKey, string resourceName, string newName, string folderPath, string xml, string fileData, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("ResourceItemAdd", new object[] {
                    apiKey,
                    resourceName,
                    newName,
                    folderPath,
                    xml,
                    fileData}, callback, asyncState);
    }
    
    /// <summary>
    /// Finishes the add and rethrows any failure, so a failed add surfaces here rather than at
    /// Begin.
    /// </summary>
    public string EndResourceItemAdd(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((string)(results[0]));
    }
    
    /// <summary>
    /// Forwards with a null userState.
    /// </summary>
    public void ResourceItemAddAsync(string apiKey, string resourceName, string newName, string folderPath, string xml, string fileData) {
        this.ResourceItemAddAsync(apiKey, resourceName, newName, folderPath, xml, fileData, null);
    }
    
    /// <summary>
    /// Event-style item add. The outcome arrives later through OnResourceItemAddOperationCompleted.
    /// </summary>
    public void ResourceItemAddAsync(string apiKey, string resourceName, string newName, string folderPath, string xml, string fileData, object userState) {
        // Caches the completion delegate on the first call.
        if ((this.ResourceItemAddOperationCompleted == null)) {
            this.ResourceItemAddOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResourceItemAddOperationCompleted);
        }
        this.InvokeAsync("ResourceItemAdd", new object[] {
                    apiKey,
                    resourceName,
                    newName,
                    folderPath,
                    xml,
                    fileData}, this.ResourceItemAddOperationCompleted, userState);
    }
    
    /// <summary>
    /// Turns the generic completion data for an item add into ResourceItemAddCompletedEventArgs.
    /// </summary>
    private void OnResourceItemAddOperationCompleted(object arg) {
        // A null fr means the completed add goes unreported.
        if ((this.fr != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.fr(this, new ResourceItemAddCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Adds an item whose content the service fetches from url. login and pw are sent as plain
    /// string elements in the request body, alongside optional preview settings.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/ResourceItemAddFromURL", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public string ResourceItemAddFromURL(string apiKey, string resourceName, string newName, string folderPath, string url, string login, string pw, bool reuseExisting, string previewFileURL, string previewExtension, bool isPermanentPreview) {
        // Eleven arguments, with bools at indexes 7 (reuseExisting) and 10 (isPermanentPreview).
        // Moving any element shifts every later value into the wrong parameter.
        object[] results = this.Invoke("ResourceItemAddFromURL", new object[] {
                    apiKey,
                    resourceName,
                    newName,
                    folderPath,
                    url,
                    login,
                    pw,
                    reuseExisting,
                    previewFileURL,
                    previewExtension,
                    isPermanentPreview});
        // Element 0 holds the string reply from the URL-based add.
        return ((string)(results[0]));
    }
    
    /// <summary>
    /// Non-blocking URL-based add, taking the eleven operation arguments plus callback and state.
    /// </summary>
    public System.IAsyncResult BeginResourceItemAddFromURL(string apiKey, string resourceName, string newName, string folderPath, string url, string login, string pw, bool reuseExisting, string previewFileURL, string previewExtension, bool isPermanentPreview, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("ResourceItemAddFromURL", new object[] {
                    apiKey,
                    resourceName,
                    newName,
                    folderPath,
                    url,
                    login,
                    pw,
                    reuseExisting,
                    previewFileURL,
                    previewExtension,
                    isPermanentPreview}, callback, asyncState);
    }
    
    /// <summary>
    /// Completes the URL-based add started by BeginResourceItemAddFromURL.
    /// </summary>
    public string EndResourceItemAddFromURL(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((string)(results[0]));
    }
    
    /// <summary>
    /// Forwards all eleven arguments with a null userState.
    /// </summary>
    public void ResourceItemAddFromURLAsync(string apiKey, string resourceName, string newName, string folderPath, string url, string login, string pw, bool reuseExisting, string previewFileURL, string previewExtension, bool isPermanentPreview) {
        this.ResourceItemAddFromURLAsync(apiKey, resourceName, newName, folderPath, url, login, pw, reuseExisting, previewFileURL, previewExtension, isPermanentPreview, null);
    }
    
    /// <summary>
    /// Event-style URL-based add, reporting through OnResourceItemAddFromURLOperationCompleted.
    /// </summary>
    public void ResourceItemAddFromURLAsync(string apiKey, string resourceName, string newName, string folderPath, string url, string login, string pw, bool reuseExisting, string previewFileURL, string previewExtension, bool isPermanentPreview, object userState) {
        // The delegate is built once per proxy instance.
        if ((this.ResourceItemAddFromURLOperationCompleted == null)) {
            this.ResourceItemAddFromURLOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResourceItemAddFromURLOperationCompleted);
        }
        // Same eleven-element order as the blocking call.
        this.InvokeAsync("ResourceItemAddFromURL", new object[] {
                    apiKey,
                    resourceName,
                    newName,
                    folderPath,
                    url,
                    login,
                    pw,
                    reuseExisting,
                    previewFileURL,
                    previewExtension,
                    isPermanentPreview}, this.ResourceItemAddFromURLOperationCompleted, userState);
    }
    
    /// <summary>
    /// Completion handler for ResourceItemAddFromURLAsync.
    /// </summary>
    private void OnResourceItemAddFromURLOperationCompleted(object arg) {
        // No report is made while fs is null.
        if ((this.fs != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.fs(this, new ResourceItemAddFromURLCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Same as ResourceItemAddFromURL, with a trailing modificationDate string. The date is not
    /// parsed or formatted here, so the caller decides its textual form.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/ResourceItemAddFromURLWithModificationDate", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public string ResourceItemAddFromURLWithModificationDate(string apiKey, string resourceName, string newName, string folderPath, string url, string login, string pw, bool reuseExisting, string previewFileURL, string previewExtension, bool isPermanentPreview, string modificationDate) {
        // Twelve arguments. modificationDate is last, at index 11.
        object[] results = this.Invoke("ResourceItemAddFromURLWithModificationDate", new object[] {
                    apiKey,
                    resourceName,
                    newName,
                    folderPath,
                    url,
                    login,
                    pw,
                    reuseExisting,
                    previewFileURL,
                    previewExtension,
                    isPermanentPreview,
                    modificationDate});
        // Returns the raw reply string from element 0.
        return ((string)(results[0]));
    }
    
    /// <summary>
    /// Non-blocking form that carries the extra modificationDate before callback and state.
    /// </summary>
    public System.IAsyncResult BeginResourceItemAddFromURLWithModificationDate(string apiKey, string resourceName, string newName, string folderPath, string url, string login, string pw, bool reuseExisting, string previewFileURL, string previewExtension, bool isPermanentPreview, string modificationDate, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("ResourceItemAddFromURLWithModificationDate", new object[] {
                    apiKey,
                    resourceName,
                    newName,
                    folderPath,
                    url,
                    login,
                    pw,
                    reuseExisting,
                    previewFileURL,
                    previewExtension,
                    isPermanentPreview,
                    modificationDate}, callback, asyncState);
    }
    
    /// <summary>
    /// Finishes the request begun by BeginResourceItemAddFromURLWithModificationDate.
    /// </summary>
    public string EndResourceItemAddFromURLWithModificationDate(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((string)(results[0]));
    }
    
    /// <summary>
    /// Forwards with a null userState.
    /// </summary>
    public void ResourceItemAddFromURLWithModificationDateAsync(string apiKey, string resourceName, string newName, string folderPath, string url, string login, string pw, bool reuseExisting, string previewFileURL, string previewExtension, bool isPermanentPreview, string modificationDate) {
        this.ResourceItemAddFromURLWithModificationDateAsync(apiKey, resourceName, newName, folderPath, url, login, pw, reuseExisting, previewFileURL, previewExtension, isPermanentPreview, modificationDate, null);
    }
    
    /// <summary>
    /// Event-style variant, with its own cached callback and handler, separate from the plain
    /// URL-based add.
    /// </summary>
    public void ResourceItemAddFromURLWithModificationDateAsync(string apiKey, string resourceName, string newName, string folderPath, string url, string login, string pw, bool reuseExisting, string previewFileURL, string previewExtension, bool isPermanentPreview, string modificationDate, object userState) {
        // The callback is created lazily, once.
        if ((this.ResourceItemAddFromURLWithModificationDateOperationCompleted == null)) {
            this.ResourceItemAddFromURLWithModificationDateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResourceItemAddFromURLWithModificationDateOperationCompleted);
        }
        this.InvokeAsync("ResourceItemAddFromURLWithModificationDate", new object[] {
                    apiKey,
                    resourceName,
                    newName,
                    folderPath,
                    url,
                    login,
                    pw,
                    reuseExisting,
                    previewFileURL,
                    previewExtension,
                    isPermanentPreview,
                    modificationDate}, this.ResourceItemAddFromURLWithModificationDateOperationCompleted, userState);
    }
    
    /// <summary>
    /// Completion handler for the date-carrying URL add.
    /// </summary>
    private void OnResourceItemAddFromURLWithModificationDateOperationCompleted(object arg) {
        // If ft is null, the completion is not reported.
        if ((this.ft != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.ft(this, new ResourceItemAddFromURLWithModificationDateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Attaches preview data to an existing item identified by itemID, instead of creating an item.
    /// previewFileData and previewExtension are sent exactly as given.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/ResourceItemAddPreviewOverride", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public string ResourceItemAddPreviewOverride(string apiKey, string resourceName, string itemID, string previewFileData, string previewExtension, bool isPermanentPreview) {
        // Six arguments; isPermanentPreview is the only bool, in the last position.
        object[] results = this.Invoke("ResourceItemAddPreviewOverride", new object[] {
                    apiKey,
                    resourceName,
                    itemID,
                    previewFileData,
                    previewExtension,
                    isPermanentPreview});
        // The reply string is taken from element 0.
        return ((string)(results[0]));
    }
    
    /// <summary>
    /// Non-blocking preview attach.
    /// </summary>
    public System.IAsyncResult BeginResourceItemAddPreviewOverride(string apiKey, string resourceName, string itemID, string previewFileData, string previewExtension, bool isPermanentPreview, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("ResourceItemAddPreviewOverride", new object[] {
                    apiKey,
                    resourceName,
                    itemID,
                    previewFileData,
                    previewExtension,
                    isPermanentPreview}, callback, asyncState);
    }
    
    /// <summary>
    /// Completes the preview attach and rethrows any failure.
    /// </summary>
    public string EndResourceItemAddPreviewOverride(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((string)(results[0]));
    }
    
    /// <summary>
    /// Forwards with a null userState.
    /// </summary>
    public void ResourceItemAddPreviewOverrideAsync(string apiKey, string resourceName, string itemID, string previewFileData, string previewExtension, bool isPermanentPreview) {
        this.ResourceItemAddPreviewOverrideAsync(apiKey, resourceName, itemID, previewFileData, previewExtension, isPermanentPreview, null);
    }
    
    /// <summary>
    /// Event-style preview attach, reported through
    /// OnResourceItemAddPreviewOverrideOperationCompleted.
    /// </summary>
    public void ResourceItemAddPreviewOverrideAsync(string apiKey, string resourceName, string itemID, string previewFileData, string previewExtension, bool isPermanentPreview, object userState) {
        // Caches the delegate on the first call.
        if ((this.ResourceItemAddPreviewOverrideOperationCompleted == null)) {
            this.ResourceItemAddPreviewOverrideOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResourceItemAddPreviewOverrideOperationCompleted);
        }
        this.InvokeAsync("ResourceItemAddPreviewOverride", new object[] {
                    apiKey,
                    resourceName,
                    itemID,
                    previewFileData,
                    previewExtension,
                    isPermanentPreview}, this.ResourceItemAddPreviewOverrideOperationCompleted, userState);
    }
    
    /// <summary>
    /// Completion handler for ResourceItemAddPreviewOverrideAsync.
    /// </summary>
    private void OnResourceItemAddPreviewOverrideOperationCompleted(object arg) {
        // With fu null, the outcome is dropped.
        if ((this.fu != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.fu(this, new ResourceItemAddPreviewOverrideCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Combines ResourceItemAdd and a preview in one request: the item's xml and fileData plus
    /// previewFileData, previewExtension and the permanence flag, all sent as given.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/ResourceItemAddWithPreview", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public string ResourceItemAddWithPreview(string apiKey, string resourceName, string newName, string folderPath, string xml, string fileData, string previewFileData, string previewExtension, bool isPermanentPreview) {
        // Nine arguments. The first six match ResourceItemAdd's order, and the three preview
        // values follow.
        object[] results = this.Invoke("ResourceItemAddWithPreview", new object[] {
                    apiKey,
                    resourceName,
                    newName,
                    folderPath,
                    xml,
                    fileData,
                    previewFileData,
                    previewExtension,
                    isPermanentPreview});
        // The combined add returns its reply string at element 0.
        return ((string)(results[0]));
    }
    
    /// <summary>
    /// Non-blocking combined add.
    /// </summary>
    public System.IAsyncResult BeginResourceItemAddWithPreview(string apiKey, string resourceName, string newName, string folderPath, string xml, string fileData, string previewFileData, string previewExtension, bool isPermanentPreview, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("ResourceItemAddWithPreview", new object[] {
                    apiKey,
                    resourceName,
                    newName,
                    folderPath,
                    xml,
                    fileData,
                    previewFileData,
                    previewExtension,
                    isPermanentPreview}, callback, asyncState);
    }
    
    /// <summary>
    /// Finishes the combined add and rethrows any failure from it.
    /// </summary>
    public string EndResourceItemAddWithPreview(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((string)(results[0]));
    }
    
    /// <summary>
    /// Forwards with a null userState.
    /// </summary>
    public void ResourceItemAddWithPreviewAsync(string apiKey, string resourceName, string newName, string folderPath, string xml, string fileData, string previewFileData, string previewExtension, bool isPermanentPreview) {
        this.ResourceItemAddWithPreviewAsync(apiKey, resourceName, newName, folderPath, xml, fileData, previewFileData, previewExtension, isPermanentPreview, null);
    }
    
    /// <summary>
    /// Event-style combined add, with completion delivered through
    /// OnResourceItemAddWithPreviewOperationCompleted.
    /// </summary>
    public void ResourceItemAddWithPreviewAsync(string apiKey, string resourceName, string newName, string folderPath, string xml, string fileData, string previewFileData, string previewExtension, bool isPermanentPreview, object userState) {
        // The delegate is created on the first call and reused afterwards.
        if ((this.ResourceItemAddWithPreviewOperationCompleted == null)) {
            this.ResourceItemAddWithPreviewOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResourceItemAddWithPreviewOperationCompleted);
        }
        this.InvokeAsync("ResourceItemAddWithPreview", new object[] {
                    apiKey,
                    resourceName,
                    newName,
                    folderPath,
                    xml,
                    fileData,
                    previewFileData,
                    previewExtension,
                    isPermanentPreview}, this.ResourceItemAddWithPreviewOperationCompleted, userState);
    }
    
    /// <summary>
    /// Completion handler for ResourceItemAddWithPreviewAsync.
    /// </summary>
    private void OnResourceItemAddWithPreviewOperationCompleted(object arg) {
        // Nothing is raised while fv is null.
        if ((this.fv != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.fv(this, new ResourceItemAddWithPreviewCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// Copies the item given by itemID to newName under folderPath within the same resourceName.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.chili-publisher.com/ResourceItemCopy", RequestNamespace="http://www.chili-publisher.com/", ResponseNamespace="http://www.chili-publisher.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public string ResourceItemCopy(string apiKey, string resourceName, string itemID, string newName, string folderPath) {
        // Five arguments: key, resource, source item id, new name, target folder.
        object[] results = this.Invoke("ResourceItemCopy", new object[] {
                    apiKey,
                    resourceName,
                    itemID,
                    newName,
                    folderPath});
        // The copy's reply string is at element 0.
        return ((string)(results[0]));
    }

    /// <summary>
    /// Non-blocking copy, paired with EndResourceItemCopy.
    /// </summary>
    public System.IAsyncResult BeginResourceItemCopy(string apiKey, string resourceName, string itemID, string newName, string folderPath, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("ResourceItemCopy", new object[] {
                    apiKey,
                    resourceName,
                    itemID,
                    newName,
                    folderPath}, callback, asyncState);
    }

    /// <summary>
    /// Completes the copy and rethrows any error it met.
    /// </summary>
    public string EndResourceItemCopy(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((string)(results[0]));
    }

    /// <summary>
    /// Forwards the five copy arguments with a null userState to the overload that takes a
    /// userState.
    /// </summary>
    public void ResourceItemCopyAsync(string apiKey, string resourceName, string itemID, string newName, string folderPath) {
        this.ResourceItemCopyAsync(apiKey, resourceName, itemID, newName, folderPath, null);
    }
}
}
