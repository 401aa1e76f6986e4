/*
 * Builds queues of documents whose status is not "complete", loading each document's status along
 * with it. The per-user overload fetches the whole queue oldest first and numbers every document
 * by its place in that overall order. It then returns only the documents uploaded by the given
 * user, so their positions show where they stand among everyone's work. The parameterless overload
 * also loads each document's uploader and assigns no positions. Each call opens and disposes its
 * own data adapter.
 */
using System;
using System.Collections.Generic;
using System.Collections;

using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.Library.Enums;
using Zalrivex.Skyline.SqlServerDataLayer;
using Zalrivex.Skyline.Library.Exceptions;

using SD.LLBLGen.Pro.ORMSupportClasses;

namespace Zalrivex.Skyline.BusinessLayer
{
    public class QueueManager
    {
        public static EntityCollection GetQueue(Guid userid)
        {
            EntityCollection queue = new EntityCollection(new FactoryClasses.DocumentEntityFactory());
            EntityCollection userQueue = new EntityCollection(new FactoryClasses.DocumentEntityFactory());

            IRelationPredicateBucket exclude = new RelationPredicateBucket();
            exclude.PredicateExpression.Add(DocumentFields.StatusId != "complete");

            PrefetchPath2 paths = new PrefetchPath2((int)EntityType.DocumentEntity);
            paths.Add(DocumentEntity.PrefetchPathDocumentStatus);

            SortExpression sorter = new SortExpression();
            sorter.Add(new SortClause(DocumentFields.CreatedDate, null, SortOperator.Ascending));

            using (DataAccessAdapter Adapter = new DataAccessAdapter())
            {
                // 1 - Get Documents and status info
                Adapter.FetchEntityCollection(queue, exclude, 0, sorter, paths);
            }
            
            foreach(DocumentEntity document in queue)
            {
                // Positions count from one across the full queue, not the user's list. For
                // example, a user owning the third and seventh oldest open documents gets back two
                // entities with positions 3 and 7.
                document.Position = queue.IndexOf(document) + 1; // Queue position for user interface

                if (document.UploadedBy == userid)
                {
                    userQueue.Add(document);
                }
            }

            return userQueue;
        }

        public static EntityCollection GetQueue()
        {
            EntityCollection queue = new EntityCollection(new FactoryClasses.DocumentEntityFactory());

            IRelationPredicateBucket exclude = new RelationPredicateBucket();
            exclude.PredicateExpression.Add(DocumentFields.StatusId != "complete");

            PrefetchPath2 paths = new PrefetchPath2((int)EntityType.DocumentEntity);
            paths.Add(DocumentEntity.PrefetchPathDocumentStatus);
            paths.Add(DocumentEntity.PrefetchPathUser);

            using (DataAccessAdapter Adapter = new DataAccessAdapter())
            {
                // No sort expression is passed, so this call does not set the order of the
                // results.
                Adapter.FetchEntityCollection(queue, exclude, paths);
            }

            return queue;
        }
    }
}
