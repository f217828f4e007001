-- Recounts the items of one message batch by status into the batch's counts.
-- @@@ is replaced by the batch's MessageBatchId (Utils.GetSQLResource callers).
UPDATE [dbo].[MessageBatches] SET
    [TransformCount] = (SELECT COUNT(*) FROM [dbo].[MessageItems] WHERE [MessageBatch_MessageBatchId] = @@@ AND [Status] = 'T'),
    [ReadyCount] = (SELECT COUNT(*) FROM [dbo].[MessageItems] WHERE [MessageBatch_MessageBatchId] = @@@ AND [Status] = 'R'),
    [PassedCount] = (SELECT COUNT(*) FROM [dbo].[MessageItems] WHERE [MessageBatch_MessageBatchId] = @@@ AND [Status] = 'P'),
    [FailedCount] = (SELECT COUNT(*) FROM [dbo].[MessageItems] WHERE [MessageBatch_MessageBatchId] = @@@ AND [Status] = 'F'),
    [CancelledCount] = (SELECT COUNT(*) FROM [dbo].[MessageItems] WHERE [MessageBatch_MessageBatchId] = @@@ AND [Status] IN ('X', 'C'))
WHERE [MessageBatchId] = @@@
