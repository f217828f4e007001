-- Permissions of table [crhead]: the roles get no grants beyond their membership.
SELECT ''
