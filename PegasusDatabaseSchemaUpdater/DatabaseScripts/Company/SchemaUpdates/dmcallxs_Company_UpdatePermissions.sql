-- Permissions of table [dmcallxs]: the roles get no grants beyond their membership.
SELECT ''
