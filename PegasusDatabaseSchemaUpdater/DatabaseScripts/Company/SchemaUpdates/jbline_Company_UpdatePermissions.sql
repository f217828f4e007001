-- Permissions of table [jbline]: the roles get no grants beyond their membership.
SELECT ''
