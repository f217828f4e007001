-- User roles: the plain schema keeps the database's own roles.
SET NOCOUNT ON
