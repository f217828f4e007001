-- Permissions of table [salloc]: the roles get no grants beyond their membership.
SELECT ''
