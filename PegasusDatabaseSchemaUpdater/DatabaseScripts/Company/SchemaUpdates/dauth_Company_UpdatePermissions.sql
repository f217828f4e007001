-- Permissions of table [dauth]: the roles get no grants beyond their membership.
SELECT ''
