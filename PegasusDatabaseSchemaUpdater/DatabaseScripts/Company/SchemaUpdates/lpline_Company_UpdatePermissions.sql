-- Permissions of table [lpline]: the roles get no grants beyond their membership.
SELECT ''
