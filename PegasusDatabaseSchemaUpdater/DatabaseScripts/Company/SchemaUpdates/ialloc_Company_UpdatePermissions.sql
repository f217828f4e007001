-- Permissions of table [ialloc]: the roles get no grants beyond their membership.
SELECT ''
