-- Table [frwsspt] needs no rows to start with.
SET NOCOUNT ON
