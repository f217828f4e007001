-- Permissions of table [wtran]: the roles get no grants beyond their membership.
SELECT ''
