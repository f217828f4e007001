-- Deletes the message batches whose expiry date has passed; their items, contents and batch
-- contents go with them (cascade delete). @@@ is replaced by the current time as a SQL literal.
DELETE FROM [dbo].[MessageBatches] WHERE [ExpiryDate] IS NOT NULL AND [ExpiryDate] < @@@
