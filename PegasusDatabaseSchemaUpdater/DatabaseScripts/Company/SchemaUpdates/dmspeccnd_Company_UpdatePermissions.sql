-- Permissions of table [dmspeccnd]: the roles get no grants beyond their membership.
SELECT ''
