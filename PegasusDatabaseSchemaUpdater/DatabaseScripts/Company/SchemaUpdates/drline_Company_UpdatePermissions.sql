-- Permissions of table [drline]: the roles get no grants beyond their membership.
SELECT ''
