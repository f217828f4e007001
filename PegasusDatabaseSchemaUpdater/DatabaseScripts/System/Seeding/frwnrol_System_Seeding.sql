-- Table [frwnrol] needs no rows to start with.
SET NOCOUNT ON
