-- Permissions of table [palloc]: the roles get no grants beyond their membership.
SELECT ''
