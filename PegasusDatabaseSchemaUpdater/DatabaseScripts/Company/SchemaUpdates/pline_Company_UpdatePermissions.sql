-- Permissions of table [pline]: the roles get no grants beyond their membership.
SELECT ''
