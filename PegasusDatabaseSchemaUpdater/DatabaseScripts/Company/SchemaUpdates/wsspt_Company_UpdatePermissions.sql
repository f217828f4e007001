-- Permissions of table [wsspt]: the roles get no grants beyond their membership.
SELECT ''
