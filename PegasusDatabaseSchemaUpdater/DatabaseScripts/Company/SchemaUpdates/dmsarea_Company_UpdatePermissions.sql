-- Permissions of table [dmsarea]: the roles get no grants beyond their membership.
SELECT ''
