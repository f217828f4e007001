-- Permissions of table [dmactcont]: the roles get no grants beyond their membership.
SELECT ''
